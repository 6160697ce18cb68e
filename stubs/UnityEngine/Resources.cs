// Part of the stand-in for the Unity engine: Resources (the game's shipped files) and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    /// <summary>A shipped text or binary file.</summary>
    public class TextAsset : Object
    {
        private readonly byte[] data;

        public TextAsset() : this(string.Empty)
        {
        }

        public TextAsset(string text)
        {
            data = Encoding.UTF8.GetBytes(text ?? string.Empty);
        }

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            data = bytes ?? new byte[0];
        }

        /// <summary>The file as UTF-8 text (without a byte-order mark).</summary>
        public string text
        {
            get
            {
                int start = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, start, data.Length - start);
            }
        }

        public byte[] bytes
        {
            get { return (byte[])data.Clone(); }
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// Loads the game's resources from RootPath (the "Resources" folder beside the program). A file of
    /// the path with any extension is a TextAsset, but a ".prefab" file is a view (see BuildPrefab);
    /// a prefab (GameObject) the game does not ship is a blank placeholder GameObject; missing art
    /// (textures and other assets) is a blank object of its type.
    /// </summary>
    public static class Resources
    {
        private static string rootPath;
        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        /// <summary>Folder the resources are read from (default: AppContext.BaseDirectory/Resources).</summary>
        public static string RootPath
        {
            get
            {
                if (rootPath == null)
                {
                    rootPath = Path.Combine(AppContext.BaseDirectory, "Resources");
                }
                return rootPath;
            }
            set
            {
                rootPath = value;
                ClearCache();
            }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        /// <summary>The resource at path of the type (see the class summary), or null.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
            {
                return null;
            }
            path = path.Replace('\\', '/').Trim('/');
            Type type = systemTypeInstance ?? typeof(Object);
            string key = type.FullName + "|" + path.ToLowerInvariant();
            Object found;
            if (cache.TryGetValue(key, out found) && found)
            {
                return found;
            }
            found = LoadUncached(path, type);
            if (found != null)
            {
                cache[key] = found;
            }
            return found;
        }

        private static Object LoadUncached(string path, Type type)
        {
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                string view = FindFile(path);
                if (view != null && view.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase))
                {
                    GameObject built = BuildPrefab(path, view);
                    return type == typeof(Object) || type == typeof(GameObject) ? built : built.GetComponent(type);
                }
            }
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                string file = FindFile(path);
                if (file != null)
                {
                    return new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
                }
                if (type == typeof(TextAsset))
                {
                    return null;
                }
            }
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                return Prefab(path);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                return Prefab(path).GetComponent(type);
            }
            if (type.IsAbstract && type.IsAssignableFrom(typeof(Texture2D)))
            {
                type = typeof(Texture2D);
            }
            if (!type.IsAbstract && typeof(Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                Object blank = (Object)Activator.CreateInstance(type);
                blank.name = LastPart(path);
                return blank;
            }
            return null;
        }

        /// <summary>The blank placeholder "prefab" of a path (shared by every load of it).</summary>
        private static GameObject Prefab(string path)
        {
            string key = "prefab|" + path.ToLowerInvariant();
            Object found;
            if (cache.TryGetValue(key, out found) && found)
            {
                return (GameObject)found;
            }
            GameObject go = new GameObject(LastPart(path), true);
            go.isPlaceholder = true;
            cache[key] = go;
            return go;
        }

        /// <summary>
        /// A view whose code needs more than a blank placeholder gives (components it counts,
        /// children it lists), in its plainest form: a ".prefab" file of JSON
        /// {"components": [type names], "children": [{"name": ..., "components": [...], "children": [...]}]};
        /// a component given as {"type": name, "fields": {...}} carries the serialized field values named
        /// (public or [SerializeField]; a vector as {"x": ..}, an enum by name),
        /// an Animation given "clips": {name: seconds} has blank clips of those lengths (no art moves).
        /// It stays a placeholder for everything else.
        /// </summary>
        private static GameObject BuildPrefab(string path, string file)
        {
            string key = "prefab|" + path.ToLowerInvariant();
            Object found;
            if (cache.TryGetValue(key, out found) && found)
            {
                return (GameObject)found;
            }
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                GameObject go = BuildNode(LastPart(path), doc.RootElement, null);
                cache[key] = go;
                return go;
            }
        }

        /// <summary>A field's value as a prefab file writes it: vectors by their fields, enums by name.</summary>
        private static readonly JsonSerializerOptions FieldValues = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

        private static GameObject BuildNode(string name, JsonElement node, Transform parent)
        {
            GameObject go = new GameObject(name, true);
            go.isPlaceholder = true;
            if (parent != null)
            {
                go.transform.SetParentSilently(parent);
            }
            JsonElement list;
            if (node.TryGetProperty("components", out list))
            {
                foreach (JsonElement component in list.EnumerateArray())
                {
                    if (component.ValueKind == JsonValueKind.String)
                    {
                        go.AddComponent(ComponentType(component.GetString()));
                        continue;
                    }
                    // {"type": name, "fields": {field: value}}: a component with serialized values the code relies on;
                    // an Animation's "clips": {name: seconds} are blank clips of that length.
                    Component added = go.AddComponent(ComponentType(component.GetProperty("type").GetString()));
                    JsonElement values;
                    if (component.TryGetProperty("fields", out values))
                    {
                        foreach (JsonProperty field in values.EnumerateObject())
                        {
                            FieldInfo info = added.GetType().GetField(field.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                            info.SetValue(added, JsonSerializer.Deserialize(field.Value.GetRawText(), info.FieldType, FieldValues));
                        }
                    }
                    if (component.TryGetProperty("clips", out values))
                    {
                        foreach (JsonProperty clip in values.EnumerateObject())
                        {
                            ((Animation)added).AddClip(new AnimationClip { name = clip.Name, length = clip.Value.GetSingle() }, clip.Name);
                        }
                    }
                }
            }
            if (node.TryGetProperty("children", out list))
            {
                foreach (JsonElement child in list.EnumerateArray())
                {
                    BuildNode(child.GetProperty("name").GetString(), child, go.transform);
                }
            }
            return go;
        }

        private static Type ComponentType(string name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                {
                    continue;
                }
                foreach (Type type in assembly.GetTypes())
                {
                    if ((type.Name == name || type.FullName == name) && typeof(Component).IsAssignableFrom(type))
                    {
                        return type;
                    }
                }
            }
            throw new InvalidOperationException("a prefab names an unknown component: " + name);
        }

        private static string LastPart(string path)
        {
            int slash = path.LastIndexOf('/');
            return slash < 0 ? path : path.Substring(slash + 1);
        }

        /// <summary>The file under RootPath named path plus any extension (exact case first).</summary>
        private static string FindFile(string path)
        {
            string full = Path.Combine(RootPath, path);
            string dir = Path.GetDirectoryName(full);
            string name = Path.GetFileName(full);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            string ignoringCase = null;
            foreach (string f in Directory.GetFiles(dir))
            {
                if (f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                string fileName = Path.GetFileName(f);
                string bare = Path.GetFileNameWithoutExtension(f);
                if (bare == name || fileName == name)
                {
                    return f;
                }
                if (ignoringCase == null && (string.Equals(bare, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileName, name, StringComparison.OrdinalIgnoreCase)))
                {
                    ignoringCase = f;
                }
            }
            return ignoringCase;
        }

        /// <summary>Forgets a loaded asset (a later Load reads it again).</summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(cache))
            {
                if (ReferenceEquals(pair.Value, assetToUnload))
                {
                    cache.Remove(pair.Key);
                }
            }
        }

        /// <summary>Forgets loaded text files; done at once.</summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }

        internal static void ClearCache()
        {
            cache.Clear();
        }
    }
}
