// A stand-in for the Unity engine: the frame loop, scene loading, input, time, settings and resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's side that the host drives: the build's scene list, the loaded scene's objects and
    /// one call per frame.
    /// </summary>
    public static class Engine
    {
        /// <summary>Game time that a frame takes at time scale 1, in seconds.</summary>
        public const decimal step = 0.1m;
        public static (string name, Action build)[] scenes;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        internal static int? pending;
        static decimal time;
        static readonly List<(decimal due, Action act)> timers = new List<(decimal, Action)>();

        /// <summary>The scene's objects go and the scene at that index of the build list is built.</summary>
        public static void Load(int index)
        {
            if (index < 0 || index >= scenes.Length)
            {
                Console.WriteLine($"error: no scene {index} in the build list");
                return;
            }
            objects.Clear();
            timers.Clear();
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            scenes[index].build();
        }

        /// <summary>
        /// Start on new behaviours, Update and OnGUI on the enabled ones; game time advances and what
        /// is due runs; then the input is spent and a pending scene load is applied.
        /// </summary>
        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in Behaviours().OfType<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Send("Update");
            Send("OnGUI");
            time += step * (decimal)Time.timeScale;
            foreach (var timer in timers.Where(t => t.due <= time).ToList())
            {
                timers.Remove(timer);
                timer.act();
            }
            Input.key = null;
            Input.click = null;
            if (pending is int index)
            {
                pending = null;
                Load(index);
            }
        }

        /// <summary>Calls the method by name on each enabled behaviour of each active object that has it.</summary>
        public static void Send(string methodName, params object[] args)
        {
            foreach (Behaviour behaviour in Behaviours())
                Call(behaviour, methodName, args);
        }

        static List<Behaviour> Behaviours() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<Behaviour>().Where(b => b.enabled).ToList();

        internal static void Call(Object target, string methodName, params object[] args) =>
            target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);

        internal static void After(float delay, Action act) => timers.Add((time + (decimal)delay, act));
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;

        /// <summary>Applied at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pending = index;

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    public enum KeyCode { Escape }

    /// <summary>The host sets this frame's key (by name) and click (a pixel from the top left).</summary>
    public static class Input
    {
        public static string key;
        public static (float x, float y)? click;
        public static bool anyKeyDown => key != null || click != null;
        public static bool GetKeyDown(KeyCode code) => key == code.ToString();
    }

    /// <summary>As in the engine, it may not be read while a component is being constructed.</summary>
    public static class Screen
    {
        internal static bool constructing;
        public static int width => constructing ? throw Refused() : 1920;
        public static int height => constructing ? throw Refused() : 1080;

        static InvalidOperationException Refused() =>
            new InvalidOperationException("Screen can't be read in a component's constructor; read it in Awake or Start");
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        static AndroidActivityIndicatorStyle style;
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value) => style = value;
        public static void StartActivityIndicator() => Console.WriteLine($"activity indicator {style}");
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    /// <summary>Kept in a text file in the working directory, a key and its value a line.</summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(path)
            ? File.ReadLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static string GetString(string key) => Prefs.GetValueOrDefault(key, "");
        public static void SetString(string key, string value) => Prefs[key] = value;
        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static void Save() => File.WriteAllLines(path, Prefs.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Resources
    {
        /// <summary>A texture when the game's Resources folder holds path.png, else null.</summary>
        public static Object Load(string path, Type systemTypeInstance) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture { name = path } : null;
    }
}
