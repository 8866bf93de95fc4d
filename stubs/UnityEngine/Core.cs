// Stand-in for the Unity engine: Time, Debug, Application, SystemInfo, Screen, QualitySettings, RenderSettings, PlayerPrefs, Resources, TextAsset, JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            // There is no upper bound here, whereas Unity caps each frame's delta at
            // Time.maximumDeltaTime.
            deltaTime = dt * timeScale;
            time += deltaTime;
            // This grows by the stepped time, not by wall-clock time as in Unity.
            realtimeSinceStartup += dt;
            frameCount++;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogFormat(string format, params object[] args) => Console.WriteLine(format, args);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    public static class Application
    {
        static string prefsFile;
        static string dataPath;

        public static string persistentDataPath { get { if (dataPath == null) SetDataPath(Path.Combine(AppContext.BaseDirectory, "data")); return dataPath; } }
        internal static string PrefsFile { get { if (prefsFile == null) SetDataPath(Path.Combine(AppContext.BaseDirectory, "data")); return prefsFile; } }
        public static string identifier => "com.survival.standin";

        internal static void SetDataPath(string folder)
        {
            folder = Path.GetFullPath(folder);
            dataPath = Path.Combine(folder, "persistent");
            Directory.CreateDirectory(dataPath);
            prefsFile = Path.Combine(folder, "playerprefs.txt");
            PlayerPrefs.Reset();
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; } = Convert.ToHexStringLower(
            System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName)));
        public static string graphicsDeviceName => "Stand-in renderer";
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed, where Unity reports the current screen or window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class QualitySettings
    {
        static int level = 1;
        public static string[] names => new[] { "Low", "Medium", "High" };
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => level = Mathf.Clamp(index, 0, names.Length - 1);
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; } = true;
        public static Material skybox { get; set; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        internal static void Reset() => values = null;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                string file = Application.PrefsFile;
                values = new Dictionary<string, object>();
                if (File.Exists(file))
                    foreach (var line in File.ReadAllLines(file))
                    {
                        var p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string k = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
                        var inv = System.Globalization.CultureInfo.InvariantCulture;
                        values[k] = p[0] == "i" ? int.Parse(v, inv) : p[0] == "f" ? float.Parse(v, inv) : (object)v;
                    }
                return values;
            }
        }

        /// <summary>
        /// Each Set rewrites the file at once, while Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }
        static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void Save()
        {
            var sb = new StringBuilder();
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            foreach (var kv in Values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                sb.Append(type).Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t')
                  .Append(Uri.EscapeDataString(Convert.ToString(kv.Value, inv))).Append('\n');
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Application.PrefsFile));
            File.WriteAllText(Application.PrefsFile, sb.ToString());
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(string name, byte[] data) { this.name = name; this.data = data; }
        public string text => Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<(Type, string), Object> cache = new Dictionary<(Type, string), Object>();
        static readonly string[] textExtensions = { ".xml", ".txt", ".json", ".bytes" };

        public static Object Load(string path) => Load<Object>(path);

        public static T Load<T>(string path) where T : Object
        {
            var type = typeof(T);
            if (type.IsAssignableFrom(typeof(GameObject)) && prefabs.TryGetValue(path, out var prefab) && prefab) return (T)(Object)prefab;
            if (cache.TryGetValue((type, path), out var hit) && hit) return (T)hit;
            Object result = null;
            string last = Path.GetFileName(path);
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                foreach (var ext in textExtensions)
                {
                    var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                    if (File.Exists(file)) { result = new TextAsset(last, File.ReadAllBytes(file)); break; }
                }
            }
            // These types are never read from disk: the path's last name goes to Placeholder,
            // while Unity loads the asset or returns null if none exists.
            if (result == null && type == typeof(Sprite)) result = Sprite.Placeholder(last);
            else if (result == null && (type == typeof(Texture2D) || type == typeof(Texture))) result = Texture2D.Placeholder(last);
            else if (result == null && type == typeof(AudioClip)) result = AudioClip.Placeholder(last);
            if (result != null) cache[(type, path)] = result;
            return (T)result;
        }

        /// <summary>
        /// The operation is already done and nothing is unloaded, unlike Unity, which frees
        /// unreferenced assets asynchronously.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true, progress = 1f };
    }

    public static class JsonUtility
    {
        /// <summary>
        /// System.Text.Json also handles public properties and ignores private [SerializeField]
        /// fields, unlike JsonUtility, which handles only public and [SerializeField] fields.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }
}
