// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run; not Unity's code.
// Time, input, logging, saved preferences and the application (shared/STANDIN.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        static readonly bool[] held = new bool[3];

        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButton(int button) { return held[button]; }

        /// <summary>Host-side: presses or releases a mouse button.</summary>
        public static void SetMouseButton(int button, bool isHeld) { held[button] = isHeld; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>Host-side: whether the game asked to quit.</summary>
        public static bool quitRequested { get; internal set; }

        public static void Quit() { quitRequested = true; }
    }

    /// <summary>Ints by key, in memory; Save writes them to one text file, key=value a line, read back on first use.</summary>
    public static class PlayerPrefs
    {
        static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "UnityStandIn", "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        /// <summary>Host-side: the file's path; setting it reloads the prefs from that file.</summary>
        public static string file
        {
            get { return path; }
            set { path = value; values = null; }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(path))
                        foreach (string line in File.ReadAllLines(path))
                        {
                            int cut = line.LastIndexOf('=');
                            if (cut > 0 && int.TryParse(line.Substring(cut + 1), out int v)) values[line.Substring(0, cut)] = v;
                        }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void DeleteKey(string key) { Values.Remove(key); }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
