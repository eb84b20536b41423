// Stand-in of the Unity 4 engine: Application, Time, Debug, PlayerPrefs, Resources, Screen and device settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        public static void LoadLevel(string name) { Engine.LoadLevel(name, false, null); }
        public static void LoadLevel(int index) { Engine.LoadLevel(index, false); }
        public static void LoadLevelAdditive(string name) { Engine.LoadLevel(name, true, null); }
        public static AsyncOperation LoadLevelAsync(string name) { var op = new AsyncOperation(); Engine.LoadLevel(name, false, op); return op; }
        public static int loadedLevel { get { return Engine.LoadedLevel; } }
        public static string loadedLevelName { get { return Engine.LoadedLevelName; } }
        public static void Quit() { Engine.Log("application quit"); Engine.QuitRequested = true; }
        /// <summary>
        /// This only logs the address; Unity's OpenURL hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Engine.Log("URL opened: " + url); }
        public static string persistentDataPath { get { return Engine.DataPath; } }
        // The mobile engine writes the screenshot into the data folder.
        public static void CaptureScreenshot(string filename, int superSize)
        {
            // superSize is ignored and the saved image is a blank white picture at the fixed
            // screen size, while Unity saves the rendered frame scaled up superSize times.
            string path = Path.IsPathRooted(filename) ? filename : Path.Combine(Engine.DataPath, filename);
            File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
            Engine.Log("screenshot: " + Path.GetFileName(path));
        }
    }

    public static class Time
    {
        public static float time { get { return Engine.time; } }
        public static float deltaTime { get { return Engine.inFixed ? Engine.FixedTime : Engine.deltaTime; } }
        public static float fixedDeltaTime { get { return Engine.FixedTime; } }
        public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
        public static float realtimeSinceStartup { get { return Engine.realtime; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Engine.Log("WARNING: " + message); }
        public static void LogError(object message) { Engine.Log("ERROR: " + message); }
    }

    // Strings, kept in prefs.json in the data folder.
    public static class PlayerPrefs
    {
        class Store { public Dictionary<string, string> s { get; set; } = new Dictionary<string, string>(); }
        static Store store = new Store();
        static bool dirty;
        static string FilePath { get { return Path.Combine(Engine.DataPath, "prefs.json"); } }
        internal static void Load() { store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store(); dirty = false; }
        internal static void Flush() { if (dirty) Save(); }
        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true })); dirty = false; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { string v; return store.s.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetString(string key, string value) { store.s[key] = value ?? ""; dirty = true; }
        public static IEnumerable<string> Keys { get { return store.s.Keys.OrderBy(k => k, StringComparer.Ordinal); } }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.LoadResource(path, null); }
        public static Object Load(string path, Type type) { return Engine.LoadResource(path, type); }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 960 by 640 here; Unity's Screen reports the player's actual
        /// resolution.
        /// </summary>
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
    }

    public static class Handheld { public static void Vibrate() { Engine.Log("vibrate"); } }

    public static class QualitySettings
    {
        public static int antiAliasing;
        public static float shadowDistance = 40;
    }

    public static class RenderSettings { public static Color ambientLight = Color.gray; }
}
