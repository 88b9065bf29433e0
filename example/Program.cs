using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: boots the game on the engine stand-in, then plays it from commands typed one a
/// line, printing the state, the loaded level, the open windows and the active cameras after each.
/// </summary>
public static class Program
{
    const string Help = "commands: click NAME | press NAME | release NAME | key NAME | axis NAME VALUE | collide A B | enter A B | stay A B [N] | exit A B | wait SECONDS | quit";

    public static void Main()
    {
        Scenes.Boot();
        Host.Run(4f);
        Console.WriteLine(Help);
        Report();
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length == 0)
                continue;
            Console.WriteLine("> " + line);
            try
            {
                Execute(line);
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
            {
                Console.WriteLine("cannot do that: " + e.Message + "\n" + Help);
            }
            Report();
        }
        if (Host.QuitRequested)
            Console.WriteLine("the game quit");
    }

    /// <summary>Sends one command's message to the active object of that name, then runs a frame.</summary>
    public static void Execute(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w[0])
        {
            case "click": Find(w[1]).SendMessage("OnClick"); break;
            case "press": Find(w[1]).SendMessage("OnPress", true); break;
            case "release": Find(w[1]).SendMessage("OnPress", false); break;
            case "key": Host.Key(Enum.Parse<KeyCode>(w[1])); break;
            case "axis": Host.Axis(w[1], float.Parse(w[2])); break;
            case "collide": Touch(w, "OnCollisionEnter"); break;
            case "enter": Touch(w, "OnTriggerEnter"); break;
            case "exit": Touch(w, "OnTriggerExit"); break;
            case "stay":
                for (int i = w.Length > 3 ? int.Parse(w[3]) : 1; i > 0; i--)
                {
                    Touch(w, "OnTriggerStay");
                    Host.Frame();
                }
                return;
            case "wait": Host.Run(float.Parse(w[1])); return;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
        Host.Frame();
    }

    /// <summary>The newest active object of that name, so a button of the top window is found first.</summary>
    static GameObject Find(string name) =>
        Host.Objects.LastOrDefault(go => go.name == name) ?? throw new ArgumentException("no active object named " + name);

    /// <summary>A touches B only while both have an active collider that is on, as physics would see it.</summary>
    static void Touch(string[] w, string message)
    {
        GameObject a = Find(w[1]), b = Find(w[2]);
        Collider mine = a.GetComponentInChildren<Collider>(), other = b.GetComponentInChildren<Collider>();
        if (mine == null || !mine.enabled || other == null || !other.enabled)
            Console.WriteLine("no contact: " + w[1] + " and " + w[2] + " need active colliders that are on");
        else if (message == "OnCollisionEnter")
            a.SendMessage(message, new Collision(b, b.transform.position));
        else
            a.SendMessage(message, other);
    }

    static void Report() => Console.WriteLine($"[state {GameManager.Instance.stateManager.GetCurrentState().GetType().Name}" +
        $" | level {Host.LoadedLevel} | windows: {Names<Window>()} | cameras: {Names<Camera>()}]");

    static string Names<T>() where T : Component =>
        string.Join(", ", Host.Objects.Where(go => go.GetComponent<T>() != null).Select(go => go.name));
}
