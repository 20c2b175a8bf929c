// Part of a stand-in for the Unity engine: the host's side (scenes, frames, input) and the engine's static services.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
    /// <summary>
    /// The host program's part, which Unity itself plays: it registers the scene builders, loads scenes,
    /// steps frames and sets the screen, touches and keys of the next frame. Not Unity's API.
    /// </summary>
    public static class Host
    {
        internal class Invocation { internal double time; internal MonoBehaviour owner; internal string methodName; }

        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static double time;
        internal static bool loading, endOfFrame;
        static int pendingLevel = -1;

        /// <summary>Touches of the next frame.</summary>
        public static readonly List<Touch> Touches = new List<Touch>();
        /// <summary>Keys pressed down in the next frame.</summary>
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        /// <summary>Set by Application.Quit: the host's loop ends.</summary>
        public static bool QuitRequested;
        /// <summary>Assets that Resources.Load gives for their path ahead of the Resources folder's files.</summary>
        public static readonly Dictionary<string, Object> ResourceAssets = new Dictionary<string, Object>();

        public static void Register(int level, Action builder) { builders[level] = builder; }

        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

        /// <summary>Marks an object built in code as an asset (a prefab): out of the scene until instantiated.</summary>
        public static GameObject Asset(GameObject go) { go.asset = true; return go; }

        /// <summary>Destroys the scene's objects and builds the level with its registered builder.</summary>
        public static void LoadLevel(int level)
        {
            Application.loadedLevel = level;
            Build(builders[level]);
        }

        /// <summary>Builds a scene as Unity loads one: every object and value first, then Awake and OnEnable.</summary>
        public static void Build(Action builder)
        {
            pendingLevel = -1;
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.transform.parent == null && !go.asset) go.DestroyNow();
            loading = true;
            try { builder(); }
            finally { loading = false; }
            foreach (GameObject go in GameObject.all.ToArray())
                if (go && go.activeInHierarchy && go.transform.parent == null) go.Activate(true);
        }

        internal static void LoadLevelLater(int level) { pendingLevel = level; }

        internal static void DestroyAt(Object obj, double when) { destroys.Add(new KeyValuePair<Object, double>(obj, when)); }

        /// <summary>Plays one frame of the given length.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            Time.frameCount++;
            Input.touches = Touches.ToArray();
            Input.keys = new HashSet<KeyCode>(Keys);
            Touches.Clear();
            Keys.Clear();

            List<GameObject> live = GameObject.Live();
            foreach (GameObject go in live)
                foreach (Component c in go.components.ToArray()) c.EngineUpdate(deltaTime);
            List<MonoBehaviour> behaviours = Behaviours(live);
            foreach (MonoBehaviour mb in behaviours)
                if (!mb.started && mb && mb.enabled && mb.gameObject.activeInHierarchy) { mb.started = true; mb.Call("Start"); }
            // Unity also calls LateUpdate after every Update and FixedUpdate on its own timestep,
            // but this frame calls neither; only Start, Update, due invokes, OnGUI and coroutines
            // run.
            foreach (MonoBehaviour mb in behaviours)
                if (mb.started && mb && mb.enabled && mb.gameObject.activeInHierarchy) mb.Call("Update");
            Resume(false);
            foreach (Invocation i in invokes.ToArray())
                if (i.time <= time) { invokes.Remove(i); if (i.owner) i.owner.Call(i.methodName); }
            DestroyDue();
            foreach (MonoBehaviour mb in Behaviours(GameObject.Live()))
                if (mb.started && mb.enabled) mb.Call("OnGUI");
            endOfFrame = true;
            Resume(true);
            endOfFrame = false;
            DestroyDue();

            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                LoadLevel(level);
            }
        }

        static List<MonoBehaviour> Behaviours(List<GameObject> objects)
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                foreach (Component c in go.components)
                    if (c is MonoBehaviour) found.Add((MonoBehaviour)c);
            return found;
        }

        static void Resume(bool atEndOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && !(c.owner && c.owner.gameObject.activeInHierarchy)) c.done = true;
                if (!c.done && c.Ready(atEndOfFrame)) c.Advance();
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void DestroyDue()
        {
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
                if (d.Value <= time) { destroys.Remove(d); Object.DestroyImmediate(d.Key); }
        }
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Host.time; } }
        public static int frameCount { get; internal set; }
        /// <summary>
        /// The stopwatch starts when the Time class is initialised, not when the program starts as
        /// in Unity, so early readings can be smaller.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string dataPath { get { return System.IO.Path.Combine(AppContext.BaseDirectory, "Assets").Replace('\\', '/'); } }
        public static string persistentDataPath { get { return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "persistent").Replace('\\', '/'); } }
        /// <summary>
        /// Unity returns an AsyncOperation and loads in the background; here nothing is returned,
        /// and the level is built at the end of the next Host.Step.
        /// </summary>
        public static void LoadLevelAsync(int index) { Host.LoadLevelLater(index); }
        /// <summary>
        /// Only sets a flag for the host loop; Unity closes the player.
        /// </summary>
        public static void Quit() { Host.QuitRequested = true; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 800;
        public static int height { get; internal set; } = 480;
        /// <summary>
        /// Only stored; unlike Unity, it never changes whether the device sleeps.
        /// </summary>
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public int fingerId;
        public Touch(Vector2 position, TouchPhase phase, int fingerId = 0) { this.position = position; this.phase = phase; this.fingerId = fingerId; }
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// Values live only in this process's memory and Save does nothing, whereas Unity's
        /// PlayerPrefs persist between runs.
        /// </summary>
        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int ? (int)v : 0; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) ? v as string ?? string.Empty : string.Empty; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void Save() { }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Gives the machine's name, unlike Unity's identifier, which is derived from the device's
        /// hardware.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }
}
