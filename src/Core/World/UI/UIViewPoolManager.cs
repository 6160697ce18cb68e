/*
 * Keeps static per-type pools of UIView instances so views can be reused instead of rebuilt.
 * AddPool hides a view and appends it under its type name. Create takes the oldest pooled entry
 * and reactivates its root, or constructs a fresh one when none is usable. ClearOne and ClearAll
 * destroy pooled views, while Reset only forgets them.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Core.World.UI
{
    public class UIViewPoolManager
    {
        /// <summary>
        /// The key is the type's simple Name, not its full name.
        /// </summary>
        static Dictionary<string, List<UIView>> poolDict = new Dictionary<string, List<UIView>>();

        public static void Reset()
        {
            poolDict.Clear();
        }

        public static T Create<T>() where T : UIView, new() 
        {
            string name = typeof(T).Name;

            UIView view = null;
            if (poolDict.ContainsKey(name) && poolDict[name] != null && poolDict[name].Count > 0)
            {
                view = poolDict[name][0];
                poolDict[name].RemoveAt(0);
                // A null entry, or one without a ViewRoot, has already been removed from the list,
                // so it is dropped and a new instance is returned in its place.
                if (view != null && view.ViewRoot != null)
                {
                    view.ViewRoot.SetActive(true);
                    return view as T;
                }
                else
                    return new T();
            }
            else
            {
                return new T();
            }
        }

        public static void AddPool<T>(UIView obj) where T : UIView
        {
            string name = typeof(T).Name;
            obj.Hide();
            if (poolDict.ContainsKey(name)) 
            {
                poolDict[name].Add(obj);
            }
            else
            {
                poolDict.Add(name, new List<UIView>() {obj});
            }
        }

        public static void ClearOne<T>() where T : UIView
        {
            string name = typeof(T).Name;
            if (poolDict.ContainsKey(name))
            {
                List<UIView> views = poolDict[name];
                int length = views.Count;
                // Walks backwards so RemoveAt never shifts an entry that has not been visited yet.
                for (int i = length - 1; i >= 0; i--)
                {
                    T view = views[i] as T;
                    view.Destroy();
                    views.RemoveAt(i);
                }
            }
            poolDict.Remove(name);
        }

        public static void ClearAll()
        {
            foreach(var key in poolDict.Keys)
            {
                List<UIView> views = poolDict[key];
                int length = views.Count;
                for (int i = length - 1; i >= 0; i--)
                {
                    views[i].Destroy();
                    views.RemoveAt(i);
                }
            }
            poolDict.Clear();
        }
    }
}
