// Stand-in for the ad service: no ad network is reached. It always has an ad loaded, and prints
// what a real one would show or hide, so a run shows when ads appear.
using System;
using UnityEngine;

public class Ads_Script : MonoBehaviour
{
    public static Ads_Script current;

    void Awake()
    {
        current = this;
    }

    public void ShowFullScreenAd() => Show("full-screen ad");
    public bool IsInterReady() => true;
    public bool canShowRewardedVideoAd() => true;

    /// <summary>The video counts as watched to the end.</summary>
    public void ShowRewardedVideoAd()
    {
        Show("rewarded video, watched to the end");
        GoogleMobileAdsDemoScript.Watched(true);
    }

    public void HideBanner1() => Show("banner 1 hidden");
    public void HideBanner2() => Show("banner 2 hidden");

    static void Show(string what) => Console.WriteLine("[ad] " + what);
}

/// <summary>Raises VideoDone when a rewarded video ends.</summary>
public class GoogleMobileAdsDemoScript
{
    public delegate void VideoWatched(bool isdone);
    public static event VideoWatched VideoDone;

    public static void Watched(bool isdone) => VideoDone?.Invoke(isdone);
}

namespace UnityEngine.Advertisements { }
namespace UnityEngine.SocialPlatforms { }
