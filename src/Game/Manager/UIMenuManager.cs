/*
 * Keeps four registries: UI points and animations by name, scenes by int id, and verify steps by
 * name. Each entry holds a GameObject plus callbacks and timing values for other code to use. Add
 * replaces any entry already under the key, and Remove ignores unknown keys. Get returns an entry
 * only while its GameObject is non-null and active in the hierarchy, so an inactive target looks
 * the same as a missing one but stays stored. The maps belong to the singleton instance, so Reset
 * drops every registration with it. The four data classes only hold values; this manager never
 * invokes their callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Manager
{
    public class UIMenuManager
    {
        static UIMenuManager instance;
        public static UIMenuManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new UIMenuManager();
                }
                return instance;
            }
        }
        Dictionary<String, UIPointData> uiMap = new Dictionary<string, UIPointData>();
        Dictionary<Int32, SceneData> sceneMap = new Dictionary<Int32, SceneData>();
        Dictionary<String, AnimationData> animMap = new Dictionary<string, AnimationData>();
        Dictionary<String, VerifyData> verifyMap = new Dictionary<string, VerifyData>(); 
        public void Reset()
        {
            instance = null;
        }

        public void AddUI(String name, UIPointData instance)
        {
            // A repeated name overwrites the earlier entry, so the last registration wins.
            if (!uiMap.ContainsKey(name))
                uiMap.Add(name, instance);
            else
                uiMap[name] = instance;
        }

        public void RemoveUI(String name)
        {
            if (uiMap.ContainsKey(name))
                uiMap.Remove(name);
        }

        public UIPointData GetUI(String name)
        {
            // The null test uses Unity's overloaded equality, so a destroyed object also counts as
            // null. An entry that fails any check is returned as null but not removed from the
            // map.
            if (uiMap.ContainsKey(name) && uiMap[name].gameObject != null && uiMap[name].gameObject.activeInHierarchy)
            {
                return uiMap[name];
            }
            return null;
        }

        public void AddScene(Int32 sceneId, SceneData instance)
        {
            // Same replace-on-duplicate rule as AddUI, keyed by scene id.
            if (!sceneMap.ContainsKey(sceneId))
                sceneMap.Add(sceneId, instance);
            else
                sceneMap[sceneId] = instance;
        }

        public void RemoveScene(Int32 sceneId)
        {
            if (sceneMap.ContainsKey(sceneId))
                sceneMap.Remove(sceneId);
        }

        public SceneData GetScene(Int32 sceneId)
        {
            // Same visibility rule as GetUI: the object must exist and be active in the hierarchy.
            if (sceneMap.ContainsKey(sceneId) && sceneMap[sceneId].gameObject != null && sceneMap[sceneId].gameObject.activeInHierarchy)
            {
                return sceneMap[sceneId];
            }
            return null;
        }

        public void AddAnimation(String animation, AnimationData instance)
        {
            // Same replace-on-duplicate rule as AddUI, keyed by animation name.
            if (!animMap.ContainsKey(animation))
                animMap.Add(animation, instance);
            else
                animMap[animation] = instance;
        }

        public void RemoveAnimation(String animation)
        {
            if (animMap.ContainsKey(animation))
                animMap.Remove(animation);
        }

        public AnimationData GetAnimation(String animation)
        {
            if (animMap.ContainsKey(animation) && animMap[animation].gameObject != null && animMap[animation].gameObject.activeInHierarchy)
            {
                return animMap[animation];
            }
            return null;
        }

        public void AddVerfiy(String verfiy, VerifyData instance)
        {
            // Same replace-on-duplicate rule as AddUI, keyed by verify name.
            if (!verifyMap.ContainsKey(verfiy))
                verifyMap.Add(verfiy, instance);
            else
                verifyMap[verfiy] = instance;
        }

        public void RemoveVerfiy(String verfiy)
        {
            if (verifyMap.ContainsKey(verfiy))
                verifyMap.Remove(verfiy);
        }

        public VerifyData GetVerfiy(String verfiy)
        {
            // Same visibility rule as GetUI, applied to verify entries.
            if (verifyMap.ContainsKey(verfiy) && verifyMap[verfiy].gameObject != null && verifyMap[verfiy].gameObject.activeInHierarchy)
            {
                return verifyMap[verfiy];
            }
            return null;
        }
    }

    public class UIPointData
    {
        public GameObject gameObject;
        public Action<object, EventArgs> onClick;
        /// <summary>
        /// offset and contentOffset start at zero and are not set by the constructor; callers
        /// assign them after construction.
        /// </summary>
        public Vector3 offset = Vector3.zero;
        public Vector3 contentOffset = Vector3.zero;
        public float delay;
        public Int32 dragState;
        public Boolean isUpdate;
        public Action onStart;
        public Action onEnd;
        public UIPointData(GameObject targetObj, Action<object, EventArgs> onClick,float delay = 0,int dragState = 0,Boolean isUpdate = false,Action onStart = null ,Action onEnd = null)
        {
            this.gameObject = targetObj;
            this.onClick = onClick;
            this.delay = delay;
            this.dragState = dragState;
            this.isUpdate = isUpdate;
            this.onStart = onStart;
            this.onEnd = onEnd;
        }
        /// <summary>
        /// World position of the target, or Vector3.zero when the object is null or destroyed.
        /// </summary>
        public Vector3 Position
        {
            get
            {
                if (gameObject != null)
                {
                    Vector3 position = gameObject.transform.position;
                    return position;
                }
                return Vector3.zero;
            }
        }
    }

    public class SceneData
    {
        public GameObject gameObject;
        public Action End;
        public SceneData(GameObject targetObj, Action onEnd)
        {
            this.gameObject = targetObj;
            this.End = onEnd;
        }
    }

    public class AnimationData
    {
        public GameObject gameObject;
        public Action End;
        public float time;
        public float delay;
        /// <summary>
        /// delay defaults to 0, while time has no default and must always be given.
        /// </summary>
        public AnimationData(GameObject targetObj, Action onEnd,float time,float delay = 0f)
        {
            this.gameObject = targetObj;
            this.End = onEnd;
            this.time = time;
            this.delay = delay;
        }
    }

    public class VerifyData
    {
        public GameObject gameObject;
        /// <summary>
        /// Unlike the other End callbacks, this one receives an Action argument from whoever
        /// invokes it.
        /// </summary>
        public Action<Action> End;
        public Action Start;
        public VerifyData(GameObject targetObj, Action onStart, Action<Action> onEnd)
        {
            this.gameObject = targetObj;
            this.Start = onStart;
            this.End = onEnd;
        }
    }
}
