// Stand-in for Unity's engine services: Application, Time, Input, Screen, Debug, PlayerPrefs (in
// memory, or kept in a file that the host names), Resources (data assets read from JSON beside the
// program, art and prefabs as blank placeholders) and QualitySettings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27 }

    public enum SystemLanguage { English = 10, Turkish = 37 }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static bool isQuitting { get; internal set; }

        public static SystemLanguage systemLanguage
        {
            // Taken from the LANG environment variable (Turkish only when it starts with tr),
            // unlike Unity, which reports the operating system's language.
            get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("tr") ? SystemLanguage.Turkish : SystemLanguage.English; }
        }

        public static void LoadLevel(string name) { SceneManager.pendingLoad = name; }
        public static void LoadLevel(int index) { SceneManager.pendingLoad = index; }
        /// <summary>
        /// Only sets the flag the host loop checks, unlike Unity, where a built player closes.
        /// </summary>
        public static void Quit() { isQuitting = true; }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public static class Time
    {
        internal static int frameCount;
        /// <summary>
        /// Fixed at 0.02 seconds, unlike Unity, where deltaTime is the measured length of the last
        /// frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get { return frameCount * deltaTime; } }
    }

    public static class Input
    {
        internal static KeyCode[] pressed = new KeyCode[0];
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1200 by 720, unlike Unity, which reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1200; } }
        public static int height { get { return 720; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        // The host keeps the values in this file, read now and written on each change.
        public static void UseFile(string path)
        {
            file = path;
            values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        static void Set(string key, string kind, string value)
        {
            values[key] = kind + value;
            // Written to the file on every change, unlike Unity, which saves prefs to disk on
            // PlayerPrefs.Save or on quitting.
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values));
        }

        static string Get(string key, string kind)
        {
            string value;
            return values.TryGetValue(key, out value) && value.StartsWith(kind) ? value.Substring(kind.Length) : null;
        }

        public static void SetInt(string key, int value) { Set(key, "i:", value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "f:", value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s:", value); }
        public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "i:"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key, float defaultValue = 0) { string v = Get(key, "f:"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, "s:") ?? defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void DeleteAll()
        {
            values.Clear();
            if (file != null) File.WriteAllText(file, "{}");
        }
    }

    public static class Resources
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new PlaceholderConverter() } };

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder)) return new T[0];
            return Directory.GetFiles(folder, "*.json").OrderBy(f => f).Select(f =>
            {
                T asset = JsonSerializer.Deserialize<T>(File.ReadAllText(f), options);
                asset.name = Path.GetFileNameWithoutExtension(f);
                return asset;
            }).ToArray();
        }

        // An art or prefab reference in the data, written as its name, becomes a blank placeholder.
        class PlaceholderConverter : JsonConverterFactory
        {
            public override bool CanConvert(Type type) { return typeof(Object).IsAssignableFrom(type) && !typeof(ScriptableObject).IsAssignableFrom(type); }

            public override JsonConverter CreateConverter(Type type, JsonSerializerOptions options)
            {
                return (JsonConverter)Activator.CreateInstance(typeof(Placeholder<>).MakeGenericType(type));
            }
        }

        class Placeholder<T> : JsonConverter<T> where T : Object
        {
            public override T Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options)
            {
                string name = reader.GetString();
                if (type == typeof(GameObject)) return (T)(Object)SceneManager.MakeAsset(new GameObject(name));
                T placeholder = (T)Activator.CreateInstance(type);
                placeholder.name = name;
                return placeholder;
            }

            public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options) { writer.WriteStringValue(value.name); }
        }
    }

    public static class QualitySettings
    {
        static int level = 2;
        public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = Math.Clamp(index, 0, names.Length - 1); }
        public static void IncreaseLevel() { SetQualityLevel(level + 1); }
        public static void DecreaseLevel() { SetQualityLevel(level - 1); }
    }
}
