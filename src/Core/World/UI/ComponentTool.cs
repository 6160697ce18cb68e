using UnityEngine;

namespace Assets.Scripts.Core.World.UI
{
    /// <summary>
    /// Finds children of a UI object by name, searching the whole hierarchy below it.
    /// </summary>
    public static class ComponentTool
    {
        /// <summary>
        /// The first object named name below root (direct children first, then each subtree in
        /// order); a slash path is looked up as a path. Returns null without a root.
        /// </summary>
        public static GameObject FindChild(string name, GameObject root)
        {
            if (root == null || string.IsNullOrEmpty(name))
            {
                return null;
            }
            Transform found = name.IndexOf('/') >= 0 ? null : Search(root.transform, name);
            if (found == null)
            {
                // Path lookup; on a placeholder prefab this makes the missing child.
                found = root.transform.Find(name);
            }
            return found != null ? found.gameObject : null;
        }

        /// <summary>
        /// Component T on the child named name below root, or null.
        /// </summary>
        public static T FindChildComponent<T>(string name, GameObject root) where T : Component
        {
            GameObject child = FindChild(name, root);
            return child != null ? child.GetComponent<T>() : null;
        }

        private static Transform Search(Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                if (child.name == name)
                {
                    return child;
                }
            }
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform found = Search(parent.GetChild(i), name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
