// Stand-in for the Unity engine (UnityEngine): Time, Input (state set by the host), Screen,
// Application, PlayerPrefs (in memory), Debug (to the console) and Resources (assets the host
// registered).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float seconds)
        {
            frameCount++;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            deltaTime = time = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    public enum KeyCode { None, Space, Escape, R, F5, F9, F10 }

    public static class Input
    {
        static Dictionary<object, bool> held = new Dictionary<object, bool>();
        static Dictionary<object, int> changedAt = new Dictionary<object, int>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        static string[] joysticks = new string[0];

        public static Vector3 mousePosition { get; set; }

        /// <summary>Host control: a button named in the input settings goes down or up.</summary>
        public static void SetButton(string name, bool down) { Set(name, down); }

        /// <summary>Host control: a key goes down or up.</summary>
        public static void SetKey(KeyCode key, bool down) { Set(key, down); }

        /// <summary>Host control: an axis value.</summary>
        public static void SetAxis(string name, float value) { axes[name] = value; }

        /// <summary>Host control: the pads plugged in.</summary>
        public static void SetJoystickNames(params string[] names) { joysticks = names; }

        // Down and Up hold for the one frame after the change.
        static void Set(object input, bool down)
        {
            if (Held(input) == down) return;
            held[input] = down;
            changedAt[input] = Time.frameCount + 1;
        }

        static bool Held(object input) { bool down; return held.TryGetValue(input, out down) && down; }
        static bool Changed(object input) { int frame; return changedAt.TryGetValue(input, out frame) && frame == Time.frameCount; }

        public static bool GetButton(string name) { return Held(name); }
        public static bool GetButtonDown(string name) { return Held(name) && Changed(name); }
        public static bool GetButtonUp(string name) { return !Held(name) && Changed(name); }
        public static bool GetKey(KeyCode key) { return Held(key); }
        public static bool GetKeyDown(KeyCode key) { return Held(key) && Changed(key); }
        public static bool GetKeyUp(KeyCode key) { return !Held(key) && Changed(key); }
        /// <summary>An input named in the input settings is a button and an axis at once: a held button reads 1.</summary>
        public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) && v != 0f ? v : Held(name) ? 1f : 0f; }
        public static float GetAxisRaw(string name) { return GetAxis(name); }
        public static bool anyKey { get { return held.ContainsValue(true); } }
        public static string[] GetJoystickNames() { return (string[])joysticks.Clone(); }

        internal static void Reset()
        {
            held.Clear();
            changedAt.Clear();
            axes.Clear();
            joysticks = new string[0];
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
        public static bool fullScreen { get; set; }
        public static bool showCursor { get; set; }
        public static bool lockCursor { get; set; }

        static Screen() { Reset(); }

        internal static void Reset()
        {
            width = 1024;
            height = 768;
            fullScreen = false;
            showCursor = true;
            lockCursor = false;
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; } = -1;
        public static bool isLoadingLevel { get { return false; } }
        public static string dataPath { get { return System.AppContext.BaseDirectory; } }

        /// <summary>Inside a frame the level loads at its end; outside, at once.</summary>
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }

        /// <summary>Only records that the game asked to quit (Engine.QuitRequested).</summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
        public static void LogError(object message) { System.Console.Error.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
    }

    public static class Resources
    {
        static List<KeyValuePair<string, Object>> assets = new List<KeyValuePair<string, Object>>();

        /// <summary>Host control: registers an asset under a path. A GameObject registered here is a
        /// prefab: it leaves the scene and Instantiate makes live copies of it.</summary>
        public static void Add(string path, Object asset)
        {
            GameObject go = asset as GameObject ?? (asset as Component)?.gameObject;
            if ((object)go != null) MakePrefab(go);
            assets.Add(new KeyValuePair<string, Object>(path, asset));
        }

        static void MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            Engine.objects.Remove(go);
            foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, System.Type type)
        {
            foreach (KeyValuePair<string, Object> asset in assets)
                if (asset.Key == path && type.IsInstanceOfType(asset.Value)) return asset.Value;
            return null;
        }

        public static Object[] LoadAll(string path)
        {
            List<Object> found = new List<Object>();
            foreach (KeyValuePair<string, Object> asset in assets)
                if (asset.Key.StartsWith(path + "/")) found.Add(asset.Value);
            return found.ToArray();
        }

        internal static void Reset() { assets.Clear(); }
    }
}
