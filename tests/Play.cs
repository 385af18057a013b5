using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the host, as a player would. Each test starts on the title screen with
/// cleared PlayerPrefs; what the game keeps for a whole run stays, as in one run of the game.
/// </summary>
public abstract class Play
{
    protected string screen;

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        screen = Host.Start();
    }

    /// <summary>Runs the commands; returns what ads and the store printed, then the last screen.</summary>
    protected string Do(params string[] commands)
    {
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        try
        {
            foreach (var command in commands) screen = Host.Do(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed + screen;
    }

    /// <summary>Plays the zero-based level from the title screen, as the saved game's Play does.</summary>
    protected string Open(int level)
    {
        GameVariables.objectindex = level;
        return Do("tap Play");
    }
}
