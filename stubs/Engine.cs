// Stands in for the Unity engine: the player loop that loads scenes and runs frames, and the
// static services the game calls (Application, Time, Screen, PlayerPrefs, Debug).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the stand-in, not an engine API: the host gives the scenes and runs the
    /// frames, and hears what the game does (sounds, loads, logs, pages opened, a quit).
    /// </summary>
    public static class Engine
    {
        public static Action<string> report = Console.WriteLine;
        /// <summary>Makes scene n's objects and sets their fields, as a scene file would; returns its name.</summary>
        public static Func<int, string> build;
        public static List<GameObject> objects = new List<GameObject>();
        /// <summary>What the last frame's GUI showed, a line a call.</summary>
        public static readonly List<string> screen = new List<string>();
        internal static int pending = -1;

        /// <summary>A new start of the game: nothing saved or set survives it.</summary>
        public static void Boot(int levelCount, Func<int, string> builder)
        {
            Application.levelCount = levelCount;
            build = builder;
            pending = -1;
            Time.time = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            PlayerPrefs.values.Clear();
            Input.acceleration = Input.mousePosition = Vector3.zero;
            Input.EndFrame();
        }

        public static void Load(int level)
        {
            objects = new List<GameObject>();
            screen.Clear();
            Application.loadedLevel = level;
            Application.loadedLevelName = build(level);
            report("level " + level + " " + Application.loadedLevelName);
            foreach (var component in Components()) component.Call("Awake");
        }

        /// <summary>Every component of the scene, in the order made.</summary>
        public static List<Component> Components() => objects.SelectMany(o => o.components).ToList();

        /// <summary>Start before a script's first Update, Update on each enabled script, then OnGUI; a load takes effect at the end.</summary>
        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            var scripts = Components().OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => s.enabled && !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts.Where(s => s.enabled)) script.Call("Update");
            screen.Clear();
            foreach (var script in scripts.Where(s => s.enabled))
            {
                GUI.Reset();
                script.Call("OnGUI");
            }
            Input.EndFrame();
            if (pending >= 0)
            {
                var level = pending;
                pending = -1;
                Load(level);
            }
        }
    }

    public static class Application
    {
        public static int levelCount;
        public static int loadedLevel;
        public static string loadedLevelName;

        public static void LoadLevel(int level) => Engine.pending = level;

        public static void Quit() => Engine.report("quit");

        /// <summary>No browser opens: the host is told the address.</summary>
        public static void OpenURL(string url) => Engine.report("open " + url);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    /// <summary>Set by the host before a scene is built.</summary>
    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static float GetFloat(string key) => values.GetValueOrDefault(key) is float value ? value : 0;

        public static int GetInt(string key, int defaultValue = 0) => values.GetValueOrDefault(key) is int value ? value : defaultValue;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.report("log " + message);
    }
}
