/*
 * Plays levels by zero-based index, drags words onto the board, and checks rows, messages, gem
 * counts and progress in GameVariables. Every gem total starts from the 120 gems that the first
 * game screen grants. Wait commands let time pass, so that delayed results such as streak bonuses,
 * the Continue panel and the next level can appear before the test reads them.
 */
using UnityEngine;
using Xunit;

public class GameSceneTests : Play
{
    [Fact]
    public void DraggingAnswersRevealsThemAndMissesShowMessages()
    {
        Assert.Contains("Row 2: _ _ _", Open(0));
        Assert.Contains("Row 2: E A T", Do("drag EAT"));
        // TE is not an answer, so it gets the length message and not the already-discovered one.
        var miss = Do("drag TE");
        Assert.Contains("Length Message", miss);
        Assert.DoesNotContain("Already Discovered", miss);
        Assert.Contains("Already Discovered", Do("drag EAT"));
    }

    [Fact]
    public void TheThirdAnswerInARowAdds5GemsAndTheFourth10()
    {
        Open(1);
        // The third answer in a row adds 5 to the 120 granted gems, giving 125. The fourth adds 10
        // more, giving 135.
        Do("drag STOP", "drag POTS", "drag TOPS", "wait 3");
        Assert.Equal(125, GameVariables.diamonds);
        Do("drag SPOT", "wait 3");
        Assert.Equal(135, GameVariables.diamonds);
    }

    [Fact]
    public void AMissBreaksTheStreak()
    {
        Open(1);
        // TOP breaks the streak after two answers, so TOPS and SPOT only reach a streak of two,
        // and the count stays at 120.
        Do("drag STOP", "drag POTS", "drag TOP", "drag TOPS", "drag SPOT", "wait 3");
        Assert.Equal(120, GameVariables.diamonds);
    }

    [Fact]
    public void TenExtraWordsAreKeptAcrossLoadsAndCollectAdds25Gems()
    {
        Open(2);
        // BARED dragged twice is counted once.
        Assert.Contains("Extra Words: BARED, [found] [empty]", Do("drag BARED", "drag BARED"));
        // The extra-word count survives going home and loading the level again.
        Assert.Contains("1/10", Do("tap Home", "tap Play"));
        // The nine further words bring the count to 10. That shows Collect and resets the counter
        // to 0/10, and collecting gives 120 + 25 = 145.
        var tenth = Do("drag BEAD", "drag BARE", "drag BEAR", "drag DARE", "drag BRED", "drag BRA", "drag BAD", "drag BED", "drag RED");
        Assert.Contains("<Collect>", tenth);
        Assert.Contains("0/10", tenth);
        Assert.DoesNotContain("<Collect>", Do("tap Collect"));
        Assert.Equal(145, GameVariables.diamonds);
    }

    [Fact]
    public void AHintCosts60GemsAndShowsOneLetterInEitherPanel()
    {
        Open(0);
        // A hint shows the first letter of the first unsolved row in lower case and takes 120 down
        // to 60.
        Assert.Contains("Row 1: t _ _", Do("tap Hint"));
        Assert.Equal(60, GameVariables.diamonds);
        Do("drag TEA");
        Assert.Contains("Row 2: e _ _", Do("tap Hint"));
        // With no gems left, the hint adds no letter and the count stays at 0.
        Assert.Contains("Row 2: e _ _", Do("tap Hint"));
        Assert.Equal(0, GameVariables.diamonds);

        GameVariables.diamonds = 60;
        Do("tap Home");
        // Level 4 uses the panel whose rows carry letter suffixes, and the hint works there too.
        Open(4);
        Assert.Contains("Row 1a: p _ _ _ _ _ _", Do("tap Hint"));
        Assert.Equal(0, GameVariables.diamonds);
    }

    [Fact]
    public void FinishingALevelShowsContinueWhichLoadsTheNext()
    {
        Open(0);
        var finished = Do("drag TEA", "drag EAT", "drag ATE", "wait 3");
        Assert.Contains("<Continue>", finished);
        Assert.Contains("[ad] rewarded video", finished);
        // The next level appears only after the wait that follows Continue.
        var next = Do("tap Continue", "wait 1.5");
        Assert.Contains("Charcter Panel4: S T O P", next);
        Assert.Contains("Row 4: _ _ _ _", next);
        Assert.Equal(1, GameVariables.Lockobjectindex);
    }

    [Fact]
    public void FinishingAChapterMovesTheChapterOnAndRebuildsTheMarkers()
    {
        // With Chapterlevel at 4, level index 4 acts as the last level of its chapter, so
        // finishing it moves both chapter indexes to 1.
        GameVariables.Chapterlevel = 4;
        Open(4);
        foreach (var word in new[] { "PLANETS", "PLANET", "PLANTS", "PANEL", "PETAL" }) Do("drag " + word, "wait 1");
        Do("wait 2");
        Assert.Equal(1, GameVariables.ChapterIndex);
        Assert.Equal(1, GameVariables.LockChapterIndex);
        Assert.Contains("Charcter Panel3: N O W", Do("tap Continue", "wait 1.5"));
        var markers = Do("drag NOW", "drag OWN", "drag WON", "wait 3");
        // The Continue panel must show exactly three markers, one for each answer of the new
        // level.
        Assert.Matches(@"Continue Panel: Level complete( \[(found|empty)\]){3} <Continue>", markers);
    }

    [Fact]
    public void TheVideoButtonAdds60Gems()
    {
        Open(0);
        // 120 granted plus 60 from the video gives 180.
        Assert.Contains("Gems: 180", Do("tap Video"));
    }

    [Fact]
    public void TheFirstGameScreenGrants120GemsOnce()
    {
        Assert.Contains("Gems: 120", Open(0));
        Do("tap Hint", "tap Home");
        // Reopening shows 60 and not 180, so the 120 grant is not paid again.
        Assert.Contains("Gems: 60", Open(0));
    }

    [Fact]
    public void TheLoaderPicksTheAnswerPanelAndTheLetterPanel()
    {
        var four = Open(3);
        Assert.Contains("Row 4: _ _ _ _\n", four);
        Assert.Contains("Charcter Panel6: S I L V E R", four);
        Do("tap Home");
        var five = Open(4);
        // Five-letter answers use the suffixed rows, and no plain Row 1 appears.
        Assert.Contains("Row 3a: _ _ _ _ _\n", five);
        Assert.DoesNotContain("Row 1:", five);
        Assert.Contains("Charcter Panel7: P L A N E T S", five);
    }

    [Fact]
    public void Panel1ShowsTheLengthAndAlreadyFoundMessages()
    {
        Open(4);
        Assert.Contains("Row 2b: P A N E L", Do("drag PANEL"));
        Assert.Contains("Already Discovered", Do("wait 1", "drag PANEL"));
        Assert.Contains("Length Message", Do("wait 1", "drag PLAN"));
        // Once PLANETS and PETAL are found, row 1a is filled.
        Assert.Contains("Row 1a: P L A N E T S\n", Do("wait 1", "drag PLANETS", "drag PETAL", "wait 2"));
    }
}
