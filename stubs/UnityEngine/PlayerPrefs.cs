// Part of the stand-in for the Unity engine: PlayerPrefs, kept in a file under persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Small saved settings (int and string by key), kept in PlayerPrefs.json under
    /// Application.persistentDataPath: read on first use, written on every change and on Save.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly object sync = new object();
        private static Dictionary<string, string> values;

        private static string FilePath
        {
            // Unity keeps these settings in a platform store, such as the registry on Windows or a
            // plist on macOS; this stub keeps them in a JSON file under persistentDataPath.
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    string file = FilePath;
                    if (File.Exists(file))
                    {
                        try
                        {
                            Dictionary<string, string> read = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file));
                            if (read != null)
                            {
                                values = read;
                            }
                        }
                        catch (JsonException e)
                        {
                            Debug.LogWarning("PlayerPrefs: unreadable file " + file + ": " + e.Message);
                        }
                    }
                }
                return values;
            }
        }

        private static void Set(string key, string typed)
        {
            lock (sync)
            {
                Values[key] = typed;
                // Each set here rewrites the whole file at once, unlike Unity, which holds changes
                // in memory until Save or application quit.
                Write();
            }
        }

        private static bool TryGet(string key, char kind, out string value)
        {
            lock (sync)
            {
                string typed;
                if (key != null && Values.TryGetValue(key, out typed) && typed.Length >= 2 && typed[0] == kind && typed[1] == ':')
                {
                    value = typed.Substring(2);
                    return true;
                }
            }
            value = null;
            return false;
        }

        private static void Write()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
        }

        public static void SetInt(string key, int value)
        {
            Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Set(key, "s:" + (value ?? string.Empty));
        }

        public static int GetInt(string key, int defaultValue)
        {
            string s;
            int v;
            return TryGet(key, 'i', out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static string GetString(string key, string defaultValue)
        {
            string s;
            return TryGet(key, 's', out s) ? s : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }

        /// <summary>Writes the settings to their file.</summary>
        public static void Save()
        {
            lock (sync)
            {
                Dictionary<string, string> unused = Values;
                Write();
            }
        }

        /// <summary>Forgets the in-memory copy; the next use reads the file again.</summary>
        internal static void ResetCache()
        {
            lock (sync)
            {
                values = null;
            }
        }
    }
}
