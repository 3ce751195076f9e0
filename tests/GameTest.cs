using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServer;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test gets a fresh engine and a fresh world served on a free loopback port, and drives the
// scripts through the example's scenes and commands.
public abstract class GameTest : IDisposable
{
    protected readonly World world = new World();
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    readonly WebApplication server;

    protected GameTest()
    {
        server = GameServer.Program.Start(world, "http://127.0.0.1:0");
        Environment.SetEnvironmentVariable("GAME_SERVER", server.Urls.First());
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        Environment.SetEnvironmentVariable("APP_VERSION", null);
        StandIn.Reset();
        Scenes.Register();
    }

    public void Dispose()
    {
        StandIn.Reset();
        server.StopAsync().Wait();
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }

    protected Fighter Hero => world.Account("player@example.com");
    protected Fighter Opponent(int id) => world.Fighters.First(f => f.Id == id);
    protected static Dictionary<string, string> Table => GameObject.Find("Main Library").GetComponent<TheLibrary>().strings;
    protected static MainMenu Menu => GameObject.Find("Main Camera").GetComponent<MainMenu>();
    protected static string TextOf(string obj, int index = 0) => GameObject.Find(obj).GetComponentsInChildren<Text>()[index].text;
    protected static bool Shown(string canvas) => GameObject.Find(canvas).GetComponent<Canvas>().enabled;

    protected static Image ImageOf(string obj, int index = 0) => GameObject.Find(obj).GetComponentsInChildren<Image>()[index];

    /// <summary>What the game printed while the action ran.</summary>
    protected static string Output(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(old); }
        return printed.ToString();
    }

    /// <summary>A fresh start of the program, as after closing it.</summary>
    protected void Restart()
    {
        StandIn.Reset();
        Scenes.Register();
    }

    /// <summary>The program's start: the title screen.</summary>
    protected void Start()
    {
        SceneManager.LoadScene("Titlescreen");
        StandIn.Frame();
        StandIn.RunUntilIdle();
        Assert.Empty(StandIn.Errors);
    }

    /// <summary>Typed commands, as the player gives them; none may make a script throw.</summary>
    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.Equal(string.Empty, Player.Do(command));
            Assert.Empty(StandIn.Errors);
        }
    }

    protected void LogIn(string email = "player@example.com", string password = "secret")
    {
        Start();
        Do("type email " + email, "type password " + password, "click LoginButton");
        Assert.Equal("Main", StandIn.Scene);
    }
}
