// Stand-in for the game engine's host side (not the engine): the loaded scene, the frames, the timers,
// the physics step and the report, a short line each, of what a player would see or hear.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        public static readonly List<GameObject> scene = new List<GameObject>();
        public static Action<string> build;
        internal static double time;
        public static bool click, quit;
        internal static string next;
        static readonly List<KeyValuePair<GameObject, double>> doomed = new List<KeyValuePair<GameObject, double>>();
        static readonly Dictionary<string, int> said = new Dictionary<string, int>();

        /// <summary>A line said again before the next Flush is only counted.</summary>
        public static void Report(string line)
        {
            said.TryGetValue(line, out int n);
            said[line] = n + 1;
            if (n == 0) Console.WriteLine(line);
        }

        public static void Flush()
        {
            foreach (var s in said.Where(s => s.Value > 1)) Console.WriteLine($"{s.Key} (x{s.Value})");
            said.Clear();
        }

        /// <summary>A new run of the program: nothing loaded, time running, prefs read again from their file.</summary>
        public static void Reset()
        {
            foreach (var o in scene) o.gone = true;
            scene.Clear();
            doomed.Clear();
            said.Clear();
            time = 0;
            click = quit = false;
            next = null;
            Time.scale = AudioListener.level = 1;
            AudioListener.pause = false;
            PlayerPrefs.Reload();
        }

        public static void Load(string name)
        {
            foreach (var o in scene) o.gone = true;
            scene.Clear();
            doomed.Clear();
            next = null;
            Report("scene " + name);
            build?.Invoke(name);
        }

        /// <summary>Puts objects and their children into the scene; then the active ones wake.</summary>
        public static void Add(IEnumerable<GameObject> roots)
        {
            roots = roots.ToList();
            foreach (var o in roots.SelectMany(r => r.Tree())) { o.inScene = true; scene.Add(o); }
            foreach (var r in roots) Wake(r);
        }

        internal static void Wake(GameObject o)
        {
            if (!o.inScene || !o.activeInHierarchy) return;
            foreach (var b in o.Scripts().Where(b => !b.awake)) { b.awake = true; b.Send("Awake"); }
            foreach (var c in o.transform.children.ToList()) Wake(c.gameObject);
        }

        internal static void Doom(GameObject o, float t) => doomed.Add(new KeyValuePair<GameObject, double>(o, time + t));

        public static void Frame()
        {
            var scripts = scene.SelectMany(o => o.Scripts()).ToList();
            bool Runs(MonoBehaviour b) => b.enabled && !b.gameObject.gone && b.gameObject.activeInHierarchy;
            foreach (var b in scripts.Where(b => !b.started))
                if (Runs(b)) { b.started = true; b.Send("Start"); }
            if (Time.timeScale > 0) Physics.Step();
            foreach (var b in scripts.Where(b => b.started))
                if (Runs(b)) b.Send("Update");
            time += Time.deltaTime;
            foreach (var b in scene.SelectMany(o => o.Scripts()).ToList()) b.RunCalls();
            foreach (var d in doomed.Where(d => d.Value <= time + 1e-6).ToList()) { doomed.Remove(d); d.Key.Gone(); }
            click = false;
            if (next != null) Load(next);
        }
    }
}
