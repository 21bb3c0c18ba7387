// Stand-in for Unity's PlayerPrefs (UnityEngine): key/value pairs kept in a JSON file under persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        static readonly object sync = new object();
        static Dictionary<string, JsonElement> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        // Loads lazily, and again whenever persistentDataPath has changed.
        static Dictionary<string, JsonElement> Values
        {
            get
            {
                string path = FilePath;
                if (values == null || loadedFrom != path)
                {
                    values = new Dictionary<string, JsonElement>();
                    loadedFrom = path;
                    if (File.Exists(path))
                    {
                        try { values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) ?? values; }
                        catch (JsonException e) { Debug.LogWarning("PlayerPrefs file unreadable, starting empty: " + e.Message); }
                    }
                }
                return values;
            }
        }

        static void Set(string key, object value)
        {
            lock (sync)
            {
                Values[key] = JsonSerializer.SerializeToElement(value);
                // Every change is written to disk at once, while Unity keeps changes in memory
                // until Save is called or the application quits.
                Save();
            }
        }

        static bool TryGet(string key, JsonValueKind kind, out JsonElement e)
        {
            lock (sync)
                return Values.TryGetValue(key, out e) && e.ValueKind == kind;
        }

        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static string GetString(string key, string defaultValue)
        {
            return TryGet(key, JsonValueKind.String, out JsonElement e) ? e.GetString() : defaultValue;
        }

        public static void DeleteKey(string key)
        {
            lock (sync)
                if (Values.Remove(key)) Save();
        }

        public static void Save()
        {
            lock (sync)
            {
                string path = FilePath;
                Dictionary<string, JsonElement> v = Values;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonSerializer.Serialize(v));
            }
        }

        internal static void ResetCache()
        {
            lock (sync)
            {
                values = null;
                loadedFrom = null;
            }
        }
    }
}
