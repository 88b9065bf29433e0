using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game as the example does, on a fresh engine world with its own saved progress, and
/// drives it with the example's commands.
/// </summary>
public static class World
{
    public static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");

    static World()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", PrefsFile);
    }

    /// <summary>Booted to the main menu, with this much saved progress.</summary>
    public static GameManager Menu(int unlocked = 0, int play = 0, int sound = 1)
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("currentUnlockedLevel", unlocked);
        PlayerPrefs.SetInt("currentPlay", play);
        PlayerPrefs.SetInt("soundOn", sound);
        GameManager manager = Scenes.Boot();
        Host.Run(3.5f);
        return manager;
    }

    /// <summary>Loaded into the level and in its action phase.</summary>
    public static GameManager Level(int index = 0)
    {
        GameManager manager = Menu(index);
        manager.LoadLevel(index);
        Host.Run(3.5f);
        return manager;
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Execute(command);
    }

    public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    public static string State => GameManager.Instance.stateManager.GetCurrentState().GetType().Name;

    /// <summary>One-shot sounds of that clip still playing.</summary>
    public static int Playing(string clip) =>
        Host.Objects.Count(go => go.name == "One shot audio" && go.GetComponent<AudioSource>().clip.name == clip);

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
