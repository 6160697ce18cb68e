/*
 * Reads typed values from a dictionary parsed out of a JSON settings file. The caller's default
 * comes back when the dictionary is null, the key is missing, or the value is null or cannot be
 * converted. AppSetting and ServiceSetting read their settings through these methods.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Game.Config.App
{
    /// <summary>
    /// Typed reads from a parsed JSON settings object, with a default for a missing or
    /// mistyped key.
    /// </summary>
    internal static class ConfigReader
    {
        public static string GetString(Dictionary<string, object> dict, string key, string defaultValue)
        {
            object value;
            if (dict == null || !dict.TryGetValue(key, out value) || value == null)
            {
                return defaultValue;
            }
            // Invariant culture keeps a number such as 1.5 as "1.5" whatever the device locale.
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static bool GetBool(Dictionary<string, object> dict, string key, bool defaultValue)
        {
            object value;
            if (dict == null || !dict.TryGetValue(key, out value) || value == null)
            {
                return defaultValue;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            bool parsed;
            // Strings parse case-insensitively, so "True" gives true, but "yes" or the number 1
            // falls back to the default.
            return bool.TryParse(value.ToString(), out parsed) ? parsed : defaultValue;
        }

        public static int GetInt(Dictionary<string, object> dict, string key, int defaultValue)
        {
            object value;
            if (dict == null || !dict.TryGetValue(key, out value) || value == null)
            {
                return defaultValue;
            }
            if (value is long || value is double)
            {
                // Convert.ToInt32 rounds a double to even (2.5 gives 2) and throws
                // OverflowException past the int range.
                return Convert.ToInt32(value);
            }
            int parsed;
            return int.TryParse(value.ToString(), out parsed) ? parsed : defaultValue;
        }
    }
}
