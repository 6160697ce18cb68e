using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using UnityEngine;

/// <summary>
/// Small helpers the views share: delayed calls, double-tap guard, object and resource clean-up.
/// </summary>
public static class GameUtils
{
    private static float lastClickTime = float.NegativeInfinity;

    /// <summary>
    /// Calls back once after the given seconds of game time; the returned timer can be
    /// cancelled with DelayManager.Instance.Destroy or restarted with Start.
    /// </summary>
    public static Timer DelayExcute(float seconds, DelayManager.Callback callback)
    {
        Timer timer = new Timer(callback);
        timer.Start(seconds);
        return timer;
    }

    /// <summary>
    /// True when the previous accepted tap was less than intervalMs of game time ago (the tap
    /// is then to be ignored); otherwise records this tap and returns false.
    /// </summary>
    public static bool isFastDoubleClick(int intervalMs = 1000)
    {
        float now = Time.time;
        if ((now - lastClickTime) * 1000f < intervalMs)
        {
            return true;
        }
        lastClickTime = now;
        return false;
    }

    /// <summary>
    /// Destroys the object if there is one.
    /// </summary>
    public static void DestoryObject(GameObject obj)
    {
        if (obj != null)
        {
            UnityEngine.Object.Destroy(obj);
        }
    }

    /// <summary>
    /// Destroys every child of the transform, keeping the transform itself.
    /// </summary>
    public static void DestroryChildren(Transform parent)
    {
        if (parent == null)
        {
            return;
        }
        List<GameObject> children = new List<GameObject>();
        for (int i = 0; i < parent.childCount; i++)
        {
            children.Add(parent.GetChild(i).gameObject);
        }
        foreach (GameObject child in children)
        {
            UnityEngine.Object.Destroy(child);
        }
    }

    /// <summary>
    /// Puts child under parent, keeping the child's local position, rotation and scale.
    /// </summary>
    public static void MoveToParent(Transform parent, Transform child)
    {
        if (parent == null || child == null)
        {
            return;
        }
        Vector3 position = child.localPosition;
        Quaternion rotation = child.localRotation;
        Vector3 scale = child.localScale;
        child.parent = parent;
        child.localPosition = position;
        child.localRotation = rotation;
        child.localScale = scale;
        child.gameObject.layer = parent.gameObject.layer;
    }

    /// <summary>
    /// Releases the atlases the sprites under root draw from: all of them, or (all false) only
    /// the one of the given name. The sprites lose the atlas; whoever shows them again sets it.
    /// </summary>
    public static void UnloadAtlas(GameObject root, bool all = true, string atlasName = null)
    {
        if (root == null)
        {
            return;
        }
        foreach (UISprite sprite in root.GetComponentsInChildren<UISprite>(true))
        {
            UIAtlas atlas = sprite.atlas;
            if (atlas != null && (all || atlas.name == atlasName))
            {
                sprite.atlas = null;
            }
        }
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Frees loaded assets nothing uses any more, then collects garbage.
    /// </summary>
    public static void ClearResource()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }
}
