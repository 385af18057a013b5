/*
 * Checks the title screen: the letter-lighting animation, scene changes and the back button, sound
 * and music switches, store packs, and restoring ad removal. Lit builds the expected title line,
 * and the tests compare it with the text that comes back after timed waits.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
    /// <summary>
    /// Stars the letter at the given index, so Lit(2) gives "Title: W O R* D S L I N K".
    /// </summary>
    static string Lit(int letter) => "Title: " + string.Join(" ", "WORDSLINK".Select((c, i) => i == letter ? c + "*" : c.ToString()));

    [Fact]
    public void TitleLightsWToKInTurnAndStartsOver()
    {
        // The first letter lights after 0.3 s and each next one after 0.2 s. K stays lit through a
        // 5 s wait, and the next step starts again at W.
        Assert.Contains(Lit(0), Do("wait 0.3"));
        for (int letter = 1; letter < 9; letter++)
            Assert.Contains(Lit(letter), Do("wait 0.2"));
        Assert.Contains(Lit(8), Do("wait 5"));
        Assert.Contains(Lit(0), Do("wait 0"));
    }

    [Fact]
    public void AdsAndMusicAreSpawnedOncePerRun()
    {
        var ads = Ads_Script.current;
        var title = Do("tap Chapters", "tap Home");
        Assert.Contains("== playScene ==", title);
        // Going back to the title keeps the same ads object, and the music starts only once.
        Assert.Same(ads, Ads_Script.current);
        Assert.Single(Regex.Matches(title, "♪bg music"));
    }

    [Fact]
    public void PlayChaptersAndHomeOpenTheirScenes()
    {
        Assert.Contains("== GameScene ==", Do("tap Play"));
        Assert.Contains("== playScene ==", Do("tap Home"));
        Assert.Contains("== chapters ==", Do("tap Chapters"));
        Assert.Contains("== playScene ==", Do("tap Home"));
    }

    [Fact]
    public void BackLoadsThePreviousSceneWithAnInterstitialAndQuitsOnTheTitle()
    {
        var back = Do("tap Chapters", "back");
        Assert.Contains("[ad] full-screen ad", back);
        Assert.Contains("== playScene ==", back);
        Do("tap Play");
        GlobalValues.removeAdsi = 1;
        // Back from GameScene returns to chapters. With removeAdsi at 1 it shows no interstitial.
        back = Do("back");
        Assert.Contains("== chapters ==", back);
        Assert.DoesNotContain("[ad]", back);
        // The first back reaches the title, and back on the title quits.
        Do("back", "back");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void SoundAndMusicSwitchAndPersist()
    {
        // The first tap turns sound off (value 1) without a click, and the second turns it on (0)
        // and clicks.
        Assert.DoesNotContain("♪Button Sound", Do("tap Sound"));
        Assert.Equal(1, GameVariables.sound);
        Assert.Contains("♪Button Sound", Do("tap Sound"));
        Assert.Equal(0, GameVariables.sound);

        Assert.DoesNotContain("♪bg music", Do("tap Music"));
        Assert.Equal(1, GameVariables.bgmusic);
        // With music off, loading another scene does not start it.
        Assert.DoesNotContain("♪bg music", Do("tap Play"));
        Assert.Contains("♪bg music", Do("tap Music"));
    }

    [Fact]
    public void AnUnpaidPackAddsNothingAndAPaidPack4Adds500Gems()
    {
        // An unpaid pack only prints a store line and leaves gems at 0.
        Assert.Contains("[store] pack4", Do("tap pack4"));
        Assert.Equal(0, GameVariables.diamonds);
        UnityEngine.Purchasing.Store.MarkPaid("pack4");
        Do("tap pack4");
        Assert.Equal(500, GameVariables.diamonds);
    }

    [Fact]
    public void RestoringRemoveAdsHidesBothBannersAndStopsInterstitials()
    {
        // Restoring without a purchase hides no banner.
        Assert.DoesNotContain("banner", Do("tap Restore"));
        UnityEngine.Purchasing.Store.MarkPaid("removeads");
        var restored = Do("tap Restore");
        Assert.Contains("[ad] banner 1 hidden", restored);
        Assert.Contains("[ad] banner 2 hidden", restored);
        Assert.Equal(1, GlobalValues.removeAdsi);
        // After the restore, going back from chapters shows no ad at all.
        Assert.DoesNotContain("[ad]", Do("tap Chapters", "back"));
    }
}
