using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the game as the example does and plays it through the example's commands.
/// </summary>
static class Play
{
    // A first launch, in a folder with nothing saved.
    public static void NewGame()
    {
        File.Delete("PlayerPrefs.txt");
        Launch();
    }

    public static void Launch()
    {
        Enemy.enemyDeadFlg = false;
        Fever.feverFlg = false;
        Scenes.Register();
        Engine.Launch("reset");
    }

    // A launch once the tutorial is done, run until the main scene has started.
    public static void ToMain()
    {
        NewGame();
        PlayerPrefs.SetInt("tutorialFlg", 1);
        Launch();
        Engine.Wait(0.1f);
        Assert.Equal("main", Engine.SceneName);
    }

    // Runs the commands and returns what they printed.
    public static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands) Program.Run(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    public static int Count(string name)
    {
        return Engine.Active.Count(o => o.name == name);
    }
}
