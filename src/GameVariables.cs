/*
 * Keeps the game's persistent settings and progress as static properties, each reading or writing
 * a PlayerPrefs entry under a key equal to its own name. Values survive between sessions, and any
 * script can use them without a GameVariables instance. An int key that was never set reads as 0.
 */
using UnityEngine;

public class GameVariables : MonoBehaviour
{
    public static int ChapterIndex
    {
        get { return PlayerPrefs.GetInt("ChapterIndex"); }
        set {
            PlayerPrefs.SetInt("ChapterIndex", value); }

    }
    /// <summary>
    /// Compared with a chapter's number minus one by chapterManager, so a value of 2 marks chapters
    /// 1 and 2 as complete.
    /// </summary>
    public static int LockChapterIndex
    {
        get { return PlayerPrefs.GetInt("LockChapterIndex"); }
        set
        {
            PlayerPrefs.SetInt("LockChapterIndex", value);
        }

    }

    public static int Chapterlevel
    {
        get { return PlayerPrefs.GetInt("Chapterlevel"); }
        set
        {
            PlayerPrefs.SetInt("Chapterlevel", value);
        }

    }

    public static int collectButton {
        get { return PlayerPrefs.GetInt("collectButton"); }

        set { PlayerPrefs.SetInt("collectButton", value); }
    }
    public static string validstring {
        get { return PlayerPrefs.GetString("validstring"); }
        set { PlayerPrefs.SetString("validstring", value); }
    }

    /// <summary>
    /// buttonSoundController treats 0 as on and 1 as off for both sound and bgmusic, so a fresh
    /// install, which reads 0, starts with sound and music on.
    /// </summary>
    public static int sound
    {
        get { return PlayerPrefs.GetInt("sound"); }

        set { PlayerPrefs.SetInt("sound", value); }
    }
    public static int bgmusic
    {
        get { return PlayerPrefs.GetInt("bgmusic"); }

        set { PlayerPrefs.SetInt("bgmusic", value); }
    }
    public static int objectindex
    {
        get { return PlayerPrefs.GetInt("objectindex"); }

        set { PlayerPrefs.SetInt("objectindex", value); }
    }
    public static int  Lockobjectindex
    {
        get { return PlayerPrefs.GetInt("Lockobjectindex"); }

        set { PlayerPrefs.SetInt("Lockobjectindex", value); }
    }

    public static int diamonds
    {
        get { return PlayerPrefs.GetInt("diamonds"); }

        set { PlayerPrefs.SetInt("diamonds", value); }
    }
    public static int initialDiamond
    {
        get { return PlayerPrefs.GetInt("initialDiamond"); }

        set { PlayerPrefs.SetInt("initialDiamond", value); }
    }
}
