/*
 * Creates the ads and background music prefabs once per app run, guarded by a static flag, and
 * keeps both across scene loads.
 */
using UnityEngine;

public class Ads_StaterScript : MonoBehaviour
{
    static bool first = false;
    public GameObject ads;
    public GameObject bgmusic;
    void Awake()
    {
        if(!first)
        {
            DontDestroyOnLoad(Instantiate(ads));
            DontDestroyOnLoad(Instantiate(bgmusic));
            first = true;
        }
    }
}
