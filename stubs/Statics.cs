// Stand-in for the game engine's static services (UnityEngine): time, saved prefs, the application, input,
// the machine and the log, only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Time
    {
        internal static float scale = 1;

        public static float timeScale
        {
            get => scale;
            set { if (scale != value) Engine.Report("time scale " + value); scale = value; }
        }

        /// <summary>A frame is a fixed step of scaled time.</summary>
        public static float deltaTime => Engine.step * scale;
    }

    /// <summary>Ints kept in a file between runs of the program; a missing key reads as the default.</summary>
    public static class PlayerPrefs
    {
        public static string file = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> All => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => All.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            if (All.TryGetValue(key, out int old) && old == value) return;
            All[key] = value;
            File.WriteAllLines(file, All.Select(p => p.Key + "=" + p.Value));
            Engine.Report($"pref {key} = {value}");
        }

        internal static void Reload() => prefs = null;
    }

    public static class Application
    {
        /// <summary>The scene is replaced after the frame; statics and prefs stay.</summary>
        public static void LoadLevel(string name) => Engine.next = name;

        public static void OpenURL(string url) => Engine.Report("url " + url);

        public static void Quit()
        {
            Engine.Report("quit");
            Engine.quit = true;
        }
    }

    public static class Input
    {
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.click;
    }

    public static class SystemInfo
    {
        const string model = "/sys/class/dmi/id/product_name";

        public static string deviceModel => File.Exists(model) ? File.ReadAllText(model).Trim() : Environment.MachineName;
        public static string operatingSystem => RuntimeInformation.OSDescription;
    }

    public class WWW
    {
        /// <summary>Form-URL encoding: a space as '+', a '+' as %2B.</summary>
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Report("log " + message);

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
