// The start: plays the game from commands typed one a line on standard input, until the input
// ends or the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Console.WriteLine(Host.Help);
        Console.Write(Host.Start());
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
            Console.Write(Host.Do(line));
        if (Application.hasQuit) Console.WriteLine("The game quit.");
        PlayerPrefs.Save();
    }
}
