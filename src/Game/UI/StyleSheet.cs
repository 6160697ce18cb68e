using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace Assets.Scripts.Game.UI
{
    /// <summary>
    /// One text style read from a CSS constant: a one-object JSON string whose values are all
    /// strings (colours as "r,g,b,a" in 0..1, effectStyle as the UILabel.Effect number, gradient as
    /// "True"/"False").
    /// </summary>
    public class StyleSheet
    {
        /// <summary>What the style is applied to: "label" or "sprite".</summary>
        public string type;
        public string name;
        public Color color = Color.white;
        public int fontSize;
        public UILabel.Effect effectStyle = UILabel.Effect.None;
        public Color effectColor = Color.black;
        public bool gradient;
        public Color topColor = Color.white;
        public Color bottomColor = Color.white;

        /// <summary>
        /// Reads the fields from a style string. A type already set by the caller is kept; the
        /// string's own type only fills an empty one.
        /// </summary>
        public void ParseFromStyleString(string style)
        {
            Dictionary<string, string> values = ParsePairs(style);
            string value;
            if (string.IsNullOrEmpty(type) && values.TryGetValue("type", out value))
            {
                type = value;
            }
            if (values.TryGetValue("name", out value))
            {
                name = value;
            }
            if (values.TryGetValue("color", out value))
            {
                color = ParseColor(value, color);
            }
            if (values.TryGetValue("fontSize", out value))
            {
                int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out fontSize);
            }
            if (values.TryGetValue("effectStyle", out value))
            {
                int effect;
                if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out effect))
                {
                    effectStyle = (UILabel.Effect)effect;
                }
            }
            if (values.TryGetValue("effectColor", out value))
            {
                effectColor = ParseColor(value, effectColor);
            }
            if (values.TryGetValue("gradient", out value))
            {
                gradient = string.Equals(value, "True", StringComparison.OrdinalIgnoreCase);
            }
            if (values.TryGetValue("topColor", out value))
            {
                topColor = ParseColor(value, topColor);
            }
            if (values.TryGetValue("bottomColor", out value))
            {
                bottomColor = ParseColor(value, bottomColor);
            }
        }

        /// <summary>
        /// Applies the UIPlus's current style (its Name) to the UILabel, or else the UISprite, on
        /// the same object. None, an unknown name or an object with neither widget changes nothing.
        /// </summary>
        public static void UpdateStyle(UIPlus plus)
        {
            if (plus == null || plus.Name == CSS.Styles.None)
            {
                return;
            }
            FieldInfo field = typeof(CSS).GetField(plus.Name.ToString(), BindingFlags.Public | BindingFlags.Static);
            if (field == null)
            {
                return;
            }
            StyleSheet css = new StyleSheet();
            css.ParseFromStyleString((string)field.GetValue(null));

            // GetComponents only looks: it never makes a widget the object does not have.
            UILabel[] labels = plus.GetComponents<UILabel>();
            if (labels.Length > 0)
            {
                UILabel label = labels[0];
                label.color = css.color;
                label.effectStyle = css.effectStyle;
                label.effectColor = css.effectColor;
                label.applyGradient = css.gradient;
                label.gradientTop = css.topColor;
                label.gradientBottom = css.bottomColor;
                return;
            }
            UISprite[] sprites = plus.GetComponents<UISprite>();
            if (sprites.Length > 0)
            {
                sprites[0].color = css.color;
            }
        }

        /// <summary>
        /// Splits {"key":"value",...} into its pairs. Values are plain quoted strings without
        /// escapes, as in CSS.
        /// </summary>
        private static Dictionary<string, string> ParsePairs(string text)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(text))
            {
                return result;
            }
            List<string> tokens = new List<string>();
            int i = 0;
            while (i < text.Length)
            {
                int start = text.IndexOf('"', i);
                if (start < 0)
                {
                    break;
                }
                int end = text.IndexOf('"', start + 1);
                if (end < 0)
                {
                    break;
                }
                tokens.Add(text.Substring(start + 1, end - start - 1));
                i = end + 1;
            }
            for (int t = 0; t + 1 < tokens.Count; t += 2)
            {
                result[tokens[t]] = tokens[t + 1];
            }
            return result;
        }

        /// <summary>"r,g,b,a" (a optional) to a Color; a malformed value keeps the fallback.</summary>
        private static Color ParseColor(string value, Color fallback)
        {
            string[] parts = value.Split(',');
            if (parts.Length < 3)
            {
                return fallback;
            }
            float[] c = new float[] { 0f, 0f, 0f, 1f };
            for (int i = 0; i < parts.Length && i < 4; i++)
            {
                if (!float.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out c[i]))
                {
                    return fallback;
                }
            }
            return new Color(c[0], c[1], c[2], c[3]);
        }
    }
}
