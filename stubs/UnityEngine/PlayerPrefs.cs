// Plain stand-in of the Unity engine (see README): saved settings, kept in prefs.txt under UNITY_PREFS_DIR (else ~/.dungeon-prefs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// This stub has no DeleteAll, unlike Unity's PlayerPrefs, which can remove every key at once.
    /// </summary>
    public static class PlayerPrefs
    {
        // Each value is a string, an int or a float; a getter of another type sees the default.
        private static Dictionary<string, object> values;
        private static bool dirty;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    Load();
                }
                return values;
            }
        }

        internal static string FilePath
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("UNITY_PREFS_DIR");
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dungeon-prefs");
                }
                return Path.Combine(folder, "prefs.txt");
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);

        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
            {
                dirty = true;
            }
        }

        // Writes the file when something changed since it was read or last written.
        public static void Save()
        {
            if (!dirty)
            {
                return;
            }
            string path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in Values.OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                text.Append(Tag(pair.Value)).Append('\t').Append(Escape(pair.Key)).Append('\t')
                    .Append(Escape(Format(pair.Value))).Append('\n');
            }
            string temp = path + ".tmp";
            File.WriteAllText(temp, text.ToString());
            File.Move(temp, path, true);
            dirty = false;
        }

        // Forgets unsaved changes; the next use reads the file again (for tests).
        internal static void Reset()
        {
            values = null;
            dirty = false;
        }

        // Every key and its value, in key order, for the Player's prefs command.
        internal static IEnumerable<KeyValuePair<string, string>> Dump()
        {
            return Values.OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => new KeyValuePair<string, string>(p.Key, Format(p.Value)))
                .ToList();
        }

        private static T Get<T>(string key, T defaultValue)
        {
            return Values.TryGetValue(key, out object value) && value is T typed ? typed : defaultValue;
        }

        private static void Set(string key, object value)
        {
            Values[key] = value;
            dirty = true;
        }

        // One key a line: type tag (s, i, f), key and value, tab-separated and escaped.
        private static void Load()
        {
            values = new Dictionary<string, object>();
            dirty = false;
            string path = FilePath;
            if (!File.Exists(path))
            {
                return;
            }
            int lineNumber = 0;
            foreach (string line in File.ReadAllLines(path))
            {
                lineNumber++;
                string[] parts = line.Split('\t');
                object value = parts.Length == 3 ? Parse(parts[0], Unescape(parts[2])) : null;
                if (value == null)
                {
                    Debug.LogWarning("PlayerPrefs: skipped unreadable line " + lineNumber + " of " + path);
                    continue;
                }
                values[Unescape(parts[1])] = value;
            }
        }

        private static string Tag(object value) => value is int ? "i" : value is float ? "f" : "s";

        private static string Format(object value) => Convert.ToString(value, CultureInfo.InvariantCulture);

        private static object Parse(string tag, string text)
        {
            switch (tag)
            {
                case "s":
                    return text;
                case "i":
                    return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : null;
                case "f":
                    return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : null;
                default:
                    return null;
            }
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string text)
        {
            StringBuilder result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\\' && i + 1 < text.Length)
                {
                    i++;
                    c = text[i] == 't' ? '\t' : text[i] == 'n' ? '\n' : text[i] == 'r' ? '\r' : text[i];
                }
                result.Append(c);
            }
            return result.ToString();
        }
    }
}
