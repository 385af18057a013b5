/*
 * Drives the chapter list from the title screen and checks its rendered text. Each test may first
 * set progress in GameVariables, then taps or scrolls, and matches the bracketed tags that the
 * returned screen text shows for chapters and level boxes.
 */
using UnityEngine;
using Xunit;

public class ChaptersTests : Play
{
    [Fact]
    public void TheChapterListMarksCompletedChapters()
    {
        // With this value, chapters 1 and 2 read as complete and chapter 3 as an ordinary box.
        GameVariables.LockChapterIndex = 2;
        var list = Do("tap Chapters");
        Assert.Contains("<Chapter 1> [chapterComplete]", list);
        Assert.Contains("<Chapter 2> [chapterComplete]", list);
        Assert.Contains("<Chapter 3> [chapterBox]", list);
    }

    [Fact]
    public void AChapterListsItsLevelsAfterThePreviousChaptersAndCloses()
    {
        // Chapter 2 starts at Level 6, so Levels 1 to 5 belong to chapter 1.
        Assert.Contains("<Close> (Level 6) (Level 7) (Level 8)\n", Do("tap Chapters", "tap Chapter 2"));
        Assert.DoesNotContain("Level", Do("tap Close"));
        Assert.Contains("<Close> <Level 1> [current] (Level 2)", Do("tap Chapter 1"));
    }

    [Fact]
    public void LevelBoxesShowProgressAndOpenTheirLevel()
    {
        GameVariables.Lockobjectindex = 6;
        // With Lockobjectindex at 6, Levels 1 to 6 count as done and Level 7 is current.
        Assert.Contains("<Level 6> [star] [completed] <Level 7> [current] (Level 8)", Do("tap Chapters", "tap Chapter 2"));
        Assert.Contains("Charcter Panel4: T I M E", Do("tap Level 7"));
        // Level 7 is stored as the zero-based index 6.
        Assert.Equal(6, GameVariables.objectindex);
    }

    [Fact]
    public void ScrollingDownShowsChapters16To23AndScrollingBackHidesThem()
    {
        Assert.DoesNotContain("<Chapter 16>", Do("tap Chapters"));
        // At a scrollbar value of 0.9 only chapters 16 to 23 appear, and going back to 1 hides
        // them again.
        var down = Do("scroll Scrollbar 0.9");
        Assert.Contains("<Chapter 16>", down);
        Assert.Contains("<Chapter 23>", down);
        Assert.DoesNotContain("<Chapter 24>", down);
        Assert.DoesNotContain("<Chapter 16>", Do("scroll Scrollbar 1"));
    }
}
