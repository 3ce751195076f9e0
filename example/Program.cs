// The program's start, standing in for Unity's player: it loads the title screen, then turns
// typed commands into the player's clicks and keys.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Titlescreen");
        StandIn.Frame();
        StandIn.RunUntilIdle();
        Console.WriteLine(Player.Screen());
        Console.WriteLine(Player.Help);
        while (!StandIn.QuitRequested)
        {
            Console.Write("> ");
            string line = Console.ReadLine();
            if (line is null) break;
            string shown = Player.Do(line);
            if (shown.Length > 0) Console.WriteLine(shown);
        }
    }
}
