// Stand-in for the Unity engine (not Unity's code): the application, scene loading, time, input,
// the log, saved preferences and the web request (no network here), as the host runs them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        LinuxPlayer = 13
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Application
    {
        public static RuntimePlatform platform => Host.Platform;

        /// <summary>At the end of the frame every object not kept is destroyed, then the scene is built.</summary>
        public static void LoadLevel(string name) => Host.levelToLoad = name;

        public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
        {
            AsyncOperation operation = new AsyncOperation { sceneName = levelName };
            Host.additiveLoads.Add(operation);
            return operation;
        }

        public static void OpenURL(string url)
        {
            // Only records and prints the link, where Unity's OpenURL hands it to the system to
            // open.
            Host.OpenedUrl = url;
            Console.WriteLine("[open link] " + url);
        }

        /// <summary>
        /// Only sets a flag that the host loop checks; Unity's Application.Quit closes the player.
        /// </summary>
        public static void Quit() => Host.QuitRequested = true;
    }

    public class AsyncOperation
    {
        public bool isDone;
        internal string sceneName;
    }

    public class WWW
    {
        /// <summary>
        /// Every request is done at once with this error and empty text, while Unity's WWW
        /// downloads in the background and is done only later.
        /// </summary>
        public readonly string url, error = "no network", text = "";
        public readonly bool isDone = true;

        public WWW(string url)
        {
            this.url = url;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);

        public static bool GetButtonDown(string buttonName) => Host.buttons.Contains(buttonName);

        public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out float value) ? value : 0f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Kept in a plain file named by PLAYERPREFS_FILE (default playerprefs.txt in the working folder).</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

        static Dictionary<string, int> Values => values ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void DeleteAll() => Values.Clear();

        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));

        internal static void Reload() => values = null;
    }

    public class SerializeField : Attribute
    {
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
