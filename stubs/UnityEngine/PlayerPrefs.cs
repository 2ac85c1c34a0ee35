// Stand-in for the Unity engine (not rebuilt): PlayerPrefs kept as a JSON file at PlayerPrefs.FilePath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    internal sealed class PrefsFile
    {
        public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
        public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
        public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
    }

    public static class PlayerPrefs
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            WriteIndented = true,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals
        };

        static string filePath;
        static PrefsFile prefs;

        // Default: $UNITY_PLAYERPREFS, else playerprefs.json in the current directory. Setting it loads that file.
        public static string FilePath
        {
            get
            {
                Load();
                return filePath;
            }
            set
            {
                filePath = value;
                prefs = null;
                Load();
            }
        }

        static PrefsFile Load()
        {
            if (prefs != null)
                return prefs;
            if (filePath == null)
            {
                var env = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
                filePath = string.IsNullOrEmpty(env) ? "playerprefs.json" : env;
            }
            try
            {
                prefs = File.Exists(filePath) ? JsonSerializer.Deserialize<PrefsFile>(File.ReadAllText(filePath), options) : null;
            }
            catch (JsonException)
            {
                prefs = null;
            }
            prefs ??= new PrefsFile();
            prefs.ints ??= new Dictionary<string, int>();
            prefs.floats ??= new Dictionary<string, float>();
            prefs.strings ??= new Dictionary<string, string>();
            return prefs;
        }

        /// <summary>
        /// Only this call writes the file, and nothing in this class calls it; Unity also writes
        /// prefs to disk by itself when the application quits.
        /// </summary>
        public static void Save()
        {
            var p = Load();
            var dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(filePath, JsonSerializer.Serialize(p, options));
        }

        public static int GetInt(string key, int defaultValue = 0) => Load().ints.TryGetValue(key, out var v) ? v : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) => Load().floats.TryGetValue(key, out var v) ? v : defaultValue;

        public static string GetString(string key, string defaultValue = "") => Load().strings.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            DeleteKey(key);
            prefs.ints[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            DeleteKey(key);
            prefs.floats[key] = value;
        }

        public static void SetString(string key, string value)
        {
            DeleteKey(key);
            prefs.strings[key] = value;
        }

        public static bool HasKey(string key)
        {
            var p = Load();
            return p.ints.ContainsKey(key) || p.floats.ContainsKey(key) || p.strings.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            var p = Load();
            p.ints.Remove(key);
            p.floats.Remove(key);
            p.strings.Remove(key);
        }

        public static void DeleteAll()
        {
            var p = Load();
            p.ints.Clear();
            p.floats.Clear();
            p.strings.Clear();
        }
    }
}
