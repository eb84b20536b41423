// Stand-in of the Unity 4 engine: Application, Time, Debug, PlayerPrefs, Resources, Screen and device settings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer, Android, WindowsPlayer, OSXEditor }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.LoadLevel(name, false, null); }
        public static void LoadLevel(int index) { Engine.LoadLevel(index, false); }
        public static void LoadLevelAdditive(string name) { Engine.LoadLevel(name, true, null); }
        public static void LoadLevelAdditive(int index) { Engine.LoadLevel(index, true); }
        public static AsyncOperation LoadLevelAsync(string name) { var op = new AsyncOperation(); Engine.LoadLevel(name, false, op); return op; }
        public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(Engine.Scenes.ElementAtOrDefault(index) ?? ""); }
        public static int loadedLevel { get { return Engine.LoadedLevel; } }
        public static string loadedLevelName { get { return Engine.LoadedLevelName; } }
        public static int levelCount { get { return Engine.Scenes.Count(); } }
        public static bool isLoadingLevel { get { return false; } }
        public static void Quit() { Engine.Log("application quit"); Engine.QuitRequested = true; }
        public static void OpenURL(string url) { Engine.Log("URL opened: " + url); }
        public static string persistentDataPath { get { return Engine.DataPath; } }
        public static string dataPath { get { return Engine.DataPath; } }
        public static string temporaryCachePath { get { return Engine.DataPath; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.IPhonePlayer; } }
        public static bool isEditor { get { return false; } }
        public static bool runInBackground;
        public static int targetFrameRate = -1;
        // The mobile engine writes the screenshot into the data folder.
        public static void CaptureScreenshot(string filename, int superSize) { CaptureScreenshot(filename); }
        public static void CaptureScreenshot(string filename)
        {
            string path = Path.IsPathRooted(filename) ? filename : Path.Combine(Engine.DataPath, filename);
            File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
            Engine.Log("screenshot: " + Path.GetFileName(path));
        }
    }

    public static class Time
    {
        public static float time { get { return Engine.time; } }
        public static float deltaTime { get { return Engine.inFixed ? Engine.FixedTime : Engine.deltaTime; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float fixedDeltaTime { get { return Engine.FixedTime; } set { } }
        public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
        public static float realtimeSinceStartup { get { return Engine.realtime; } }
        public static float timeSinceLevelLoad { get { return Engine.time - Engine.levelLoadTime; } }
        public static int frameCount { get { return Engine.frameCount; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Engine.Log("WARNING: " + message); }
        public static void LogError(object message) { Engine.Log("ERROR: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void DrawRay(Vector3 a, Vector3 b) { }
        public static void DrawRay(Vector3 a, Vector3 b, Color c) { }
        public static void Break() { }
    }

    // Strings, ints and floats, kept in prefs.json in the data folder.
    public static class PlayerPrefs
    {
        class Store { public Dictionary<string, string> s { get; set; } = new Dictionary<string, string>(); public Dictionary<string, int> i { get; set; } = new Dictionary<string, int>(); public Dictionary<string, float> f { get; set; } = new Dictionary<string, float>(); }
        static Store store = new Store();
        static bool dirty;
        static string FilePath { get { return Path.Combine(Engine.DataPath, "prefs.json"); } }
        internal static void Load() { store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store(); dirty = false; }
        internal static void Flush() { if (dirty) Save(); }
        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true })); dirty = false; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { string v; return store.s.TryGetValue(key, out v) ? v : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { int v; return store.i.TryGetValue(key, out v) ? v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0); }
        public static float GetFloat(string key, float defaultValue) { float v; return store.f.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Clear(key); store.s[key] = value ?? ""; dirty = true; }
        public static void SetInt(string key, int value) { Clear(key); store.i[key] = value; dirty = true; }
        public static void SetFloat(string key, float value) { Clear(key); store.f[key] = value; dirty = true; }
        public static bool HasKey(string key) { return store.s.ContainsKey(key) || store.i.ContainsKey(key) || store.f.ContainsKey(key); }
        public static void DeleteKey(string key) { Clear(key); dirty = true; }
        public static void DeleteAll() { store = new Store(); dirty = true; }
        static void Clear(string key) { store.s.Remove(key); store.i.Remove(key); store.f.Remove(key); }
        public static IEnumerable<string> Keys { get { return store.s.Keys.Concat(store.i.Keys).Concat(store.f.Keys).OrderBy(k => k, StringComparer.Ordinal); } }
        public static string Show(string key)
        {
            if (store.i.ContainsKey(key)) return store.i[key].ToString();
            if (store.f.ContainsKey(key)) return store.f[key].ToString(CultureInfo.InvariantCulture);
            return GetString(key);
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.LoadResource(path, null); }
        public static Object Load(string path, Type type) { return Engine.LoadResource(path, type); }
        public static T Load<T>(string path) where T : Object { return (T)Engine.LoadResource(path, typeof(T)); }
        public static void UnloadUnusedAssets() { }
    }

    public static class Screen
    {
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
        public static float dpi { get { return 326; } }
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
        public static int sleepTimeout;
        public static bool showCursor;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Handheld { public static void Vibrate() { Engine.Log("vibrate"); } }

    public static class QualitySettings
    {
        public static int antiAliasing;
        public static float shadowDistance = 40;
        public static int vSyncCount;
        public static void SetQualityLevel(int level) { }
    }

    public static class RenderSettings { public static Color ambientLight = Color.gray; public static bool fog; }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return "stand-in-device"; } }
        public static string deviceModel { get { return "stand-in"; } }
        public static string operatingSystem { get { return "stand-in"; } }
    }
}
