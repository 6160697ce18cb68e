// Stands in for the Unity player (host): the screen, read back as text (what is shown and what can be touched).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace UnityPlayer
{
    /// <summary>
    /// Writes what is shown as indented text. It walks the active objects under each UI root (a
    /// root holding NGUI widgets or panels): the root, its layers that hold something (scene,
    /// faces, windows, tips, tops ...) and every view in them (a root that holds no layers is
    /// itself a view); in each view, its active labels with their text (NGUI markup removed,
    /// empty ones left out) and the objects that take touches, marked [button], [drag] or
    /// [input] ("off" when their hit area is switched off; a field without a label shows its
    /// typed text). An object printed below another that is not its direct child shows the path
    /// between them, so the line can be used as it reads in a click command.
    /// </summary>
    public static class ScreenReader
    {
        /// <summary>The screen as text, one line per shown thing.</summary>
        public static string Read()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject root in EngineLoop.Roots)
            {
                if (root == null || !root.activeInHierarchy || !IsUiRoot(root))
                {
                    continue;
                }
                if (!IsLayered(root))
                {
                    // A view standing on its own (not under the layers): its name, then what it shows.
                    sb.Append(Describe(root, root.name) ?? root.name).Append('\n');
                    WriteContent(root, 1, string.Empty, sb);
                    continue;
                }
                sb.Append(root.name).Append('\n');
                foreach (GameObject layer in SceneQuery.ActiveChildren(root.transform))
                {
                    List<GameObject> views = SceneQuery.ActiveChildren(layer.transform);
                    string layerLine = Describe(layer, layer.name);
                    if (views.Count == 0)
                    {
                        if (layerLine != null)
                        {
                            sb.Append("  ").Append(layerLine).Append('\n');
                        }
                        continue;
                    }
                    sb.Append("  ").Append(layerLine ?? layer.name).Append('\n');
                    foreach (GameObject view in views)
                    {
                        sb.Append("    ").Append(Describe(view, view.name) ?? view.name).Append('\n');
                        WriteContent(view, 3, string.Empty, sb);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>Text with NGUI markup ([rrggbb], [rrggbbaa], [-], [b], [/b], [url=..] ...) removed.</summary>
        public static string StripMarkup(string text)
        {
            if (string.IsNullOrEmpty(text) || text.IndexOf('[') < 0)
            {
                return text ?? string.Empty;
            }
            StringBuilder sb = new StringBuilder(text.Length);
            int i = 0;
            while (i < text.Length)
            {
                if (text[i] == '[')
                {
                    int close = text.IndexOf(']', i + 1);
                    if (close > i && IsMarkup(text.Substring(i + 1, close - i - 1)))
                    {
                        i = close + 1;
                        continue;
                    }
                }
                sb.Append(text[i]);
                i++;
            }
            return sb.ToString();
        }

        /// <summary>A root holding any NGUI panel or widget (so not the game's own root or sound objects).</summary>
        private static bool IsUiRoot(GameObject root)
        {
            return root.GetComponentsInChildren<UIPanel>(true).Length > 0 || root.GetComponentsInChildren<UIWidget>(true).Length > 0;
        }

        /// <summary>
        /// A root holding layers (the UI root): no widget or panel of its own, and at least two
        /// children that are panels (the layer containers).
        /// </summary>
        private static bool IsLayered(GameObject root)
        {
            if (SceneQuery.Own<UIPanel>(root) != null || SceneQuery.Own<UIWidget>(root) != null)
            {
                return false;
            }
            int panels = 0;
            for (int i = 0; i < root.transform.childCount; i++)
            {
                if (SceneQuery.Own<UIPanel>(root.transform.GetChild(i).gameObject) != null)
                {
                    panels++;
                }
            }
            return panels >= 2;
        }

        /// <summary>Writes the shown labels and touchable objects below go, indented by printed depth.</summary>
        private static void WriteContent(GameObject go, int depth, string skipped, StringBuilder sb)
        {
            foreach (GameObject child in SceneQuery.ActiveChildren(go.transform))
            {
                string path = skipped + child.name;
                string line = Describe(child, path);
                if (line != null)
                {
                    sb.Append(new string(' ', depth * 2)).Append(line).Append('\n');
                    WriteContent(child, depth + 1, string.Empty, sb);
                }
                else
                {
                    WriteContent(child, depth, path + "/", sb);
                }
            }
        }

        /// <summary>The line for an object ([marks] path "label text"), or null when it shows no text and takes no touch.</summary>
        private static string Describe(GameObject go, string path)
        {
            List<string> marks = new List<string>();
            if (SceneQuery.Own<UIInput>(go) != null)
            {
                marks.Add("input");
            }
            else
            {
                if (SceneQuery.Listens(go, "OnClick") || (SceneQuery.Listens(go, "OnPress") && !SceneQuery.Listens(go, "OnDrag")))
                {
                    marks.Add("button");
                }
                if (SceneQuery.Listens(go, "OnDrag"))
                {
                    marks.Add("drag");
                }
            }
            if (marks.Count > 0 && !SceneQuery.TakesTouches(go))
            {
                marks.Add("off");
            }
            string text = LabelText(go);
            UIInput input = SceneQuery.Own<UIInput>(go);
            if (text == null && input != null && input.label == null && !string.IsNullOrEmpty(input.value))
            {
                // A field without a label of its own: its typed text.
                text = StripMarkup(input.value);
            }
            if (marks.Count == 0 && text == null)
            {
                return null;
            }
            StringBuilder line = new StringBuilder();
            if (marks.Count > 0)
            {
                line.Append('[').Append(string.Join(",", marks)).Append("] ");
            }
            line.Append(path);
            if (text != null)
            {
                line.Append(" \"").Append(text).Append('"');
            }
            return line.ToString();
        }

        /// <summary>The text of the object's own active labels (markup removed, lines joined with " | "), or null when empty.</summary>
        private static string LabelText(GameObject go)
        {
            List<string> texts = new List<string>();
            foreach (UILabel label in go.GetComponents<UILabel>())
            {
                if (label == null || !label.enabled)
                {
                    continue;
                }
                string t = StripMarkup(label.text).Replace("\r", string.Empty).Trim();
                if (t.Length == 0)
                {
                    continue;
                }
                texts.Add(string.Join(" | ", t.Split('\n')));
            }
            return texts.Count == 0 ? null : string.Join(" | ", texts);
        }

        private static bool IsMarkup(string tag)
        {
            string t = tag.StartsWith("/") ? tag.Substring(1) : tag;
            if (t == "-" || t == "b" || t == "i" || t == "u" || t == "s" || t == "c" || t == "sub" || t == "sup" || t == "url" || tag.StartsWith("url="))
            {
                return true;
            }
            if (tag.Length != 6 && tag.Length != 8)
            {
                return false;
            }
            for (int i = 0; i < tag.Length; i++)
            {
                if (!System.Uri.IsHexDigit(tag[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
