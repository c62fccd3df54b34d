// Stand-in for the Unity engine (not Unity's code): PlayerPrefs kept in memory and in PlayerPrefs.txt.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static bool loaded;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        public static int GetInt(string key, int defaultValue)
        {
            EnsureLoaded();
            return values.TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            EnsureLoaded();
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            EnsureLoaded();
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            EnsureLoaded();
            values.Remove(key);
        }

        /// <summary>
        /// Writes every key as a key=value line to PlayerPrefs.txt under persistentDataPath. Unity
        /// instead keeps prefs in a platform store such as the registry or a plist.
        /// </summary>
        public static void Save()
        {
            EnsureLoaded();
            var lines = new List<string>();
            foreach (var kv in values)
            {
                lines.Add(kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(FilePath, lines);
        }

        static void EnsureLoaded()
        {
            if (!loaded)
            {
                Reload();
            }
        }

        // Empties the prefs and reads the file back.
        internal static void Reload()
        {
            loaded = true;
            values.Clear();
            string path = FilePath;
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.LastIndexOf('=');
                if (eq > 0 && int.TryParse(line.Substring(eq + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v))
                {
                    values[line.Substring(0, eq)] = v;
                }
            }
        }
    }
}
