using System;
using UnityEngine;

/// <summary>
/// Starts the game: loads the scene, then runs one command a line from standard input and prints
/// the screen after each, until the input ends, "quit" or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        PlayerPrefs.path = "playerprefs.txt";
        GameScene scene = GameScene.Load();
        scene.Command("");
        Console.Write(scene.Render());
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            scene.Command(line);
            Console.Write(scene.Render());
        }
        if (Application.hasQuit)
        {
            Console.WriteLine("the game has quit");
        }
    }
}
