/*
 * Handles back-navigation, ad display and purchase buttons for the UI. Start caches the build
 * index of the active scene. In Update, Escape quits at index 1 and otherwise loads the previous
 * index, showing a full-screen ad while removeAdsi is 0. Rewarded-video completion comes through
 * the GoogleMobileAdsDemoScript.VideoDone event: ShowVideoAd subscribes rewardedEvent, which
 * grants 60 diamonds on success and then unsubscribes itself. Purchase and restore buttons pass
 * product ids to UnityInAppsIntegration.THIS.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scenescontroler : MonoBehaviour
{
    private int SceneNumber;
    public GameObject diamond;

    // Use this for initialization
    void Start()
    {
        SceneNumber = SceneManager.GetActiveScene().buildIndex;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (SceneNumber == 1)
            {
                Application.Quit();
            }
            else
            {
                // LoadScene finishes on a later frame, so the ad request below is made while this
                // scene is still active.
                SceneManager.LoadScene(SceneNumber - 1);
                if (GlobalValues.removeAdsi == 0)
                {
                    Ads_Script.current.ShowFullScreenAd();
                }
            }
        }


    }
    public void showads()
    {
        if (GlobalValues.removeAdsi == 0)
        {
            Ads_Script.current.ShowFullScreenAd();
        }
    }
    public void removeads()
    {
        UnityInAppsIntegration.THIS.PurchaseThisProduct("removeads");
    }
    public void restorepur()
    {
        UnityInAppsIntegration.THIS.RestorePurchases();
    }

    public bool videoadCheck()
    {
        if (Ads_Script.current.canShowRewardedVideoAd())
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    public void showInterstitialAdmob()
    {
        if (GlobalValues.removeAdsi == 0)
        {
            Ads_Script.current.ShowFullScreenAd();
        }
    }

    //RewardBasedAd

    public void RewardVideoAd()
    {
        GameVariables.diamonds += 60;
        // Refreshes the counter text on the diamond object; for example, 100 becomes 160.
        diamond.GetComponent<Text>().text = GameVariables.diamonds.ToString();
        Debug.Log("rewarded");
    }

    public void LevelCompletionAd()
    {
        
        // A rewarded video is tried first. The interstitial is shown only as a fallback when it is
        // ready, and if neither is available nothing is shown.
        if (Ads_Script.current.canShowRewardedVideoAd())
        {
            Ads_Script.current.ShowRewardedVideoAd();
        }
        else if(Ads_Script.current.IsInterReady())
        {
            Ads_Script.current.ShowFullScreenAd();
        }
        else
        {
            return;
        }
    }



    //Video Code

    public void ShowVideoAd()
    {
        if (Ads_Script.current.canShowRewardedVideoAd())
        {
            // The handler is attached before the video is shown so the completion callback is
            // caught. Each call adds one more handler until rewardedEvent removes one.
            GoogleMobileAdsDemoScript.VideoDone += new GoogleMobileAdsDemoScript.VideoWatched(rewardedEvent);
            Ads_Script.current.ShowRewardedVideoAd();
        }
        else
        {
            
        }
    }

    public void rewardedEvent(bool isdone)
    {
        Debug.Log("Nothing to show!!!");
        if (isdone) {
            RewardVideoAd();
        }
        // A new delegate with the same target and method matches the earlier subscription and
        // detaches it, so a later video does not grant the reward twice.
        GoogleMobileAdsDemoScript.VideoDone -= new GoogleMobileAdsDemoScript.VideoWatched(rewardedEvent);
    }

    //Inapps Code
    public void IAPButton(string packname)
    {
        UnityInAppsIntegration.THIS.PurchaseThisProduct(packname);
    }


}
