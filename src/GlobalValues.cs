/*
 * Holds app-wide static settings: two ad flags backed by PlayerPrefs, store and social links built
 * from the app identifier, platform and ad switches, and the current level id.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GlobalValues : MonoBehaviour
{

    public static int RemoveAds
    {
        // When the key has never been set, the default follows isAdsOn: 0 while ads are on,
        // otherwise 1.
        get => PlayerPrefs.GetInt("RemoveAds", isAdsOn ? 0 : 1);
        set
        {
            PlayerPrefs.SetInt("RemoveAds", value);
            PlayerPrefs.Save();
        }
    }
    public static int removeAdsi
    {

        // Reads 0 when the key is unset. The setter does not call Save, so the value reaches disk
        // only on a later PlayerPrefs save.
        get => PlayerPrefs.GetInt("removeAdsi");
        set
        {
            PlayerPrefs.SetInt("removeAdsi", value);
        }
    }

    public static string GoogleShareUS = "https://play.google.com/store/apps/details?id=" + Application.identifier;
    public static string AmazonRateUs = "amzn://apps/android?p=" + Application.identifier;
    public static string amazonMoreApps = "amzn://apps/android?p=" + Application.identifier + "&showAll=1";
    public static string GoogleRateUs = "market://details?id=" + Application.identifier;
    public static string FacebookWeb = "https://www.facebook.com/Sample-Games-100000000000000/";
    public static string FacebookApp = "fb://page/100000000000000";
    public static bool isAmazon = false;
    public static bool isAdsOn = true;

    public static string currentLvlId;

}
