// Part of the replacement for the NGUI widget kit: helpers on game objects.
using UnityEngine;

/// <summary>
/// Game-object helpers the widgets and the game use: colliders sized to widgets, finding a
/// component up the parent chain, layers and activation.
/// </summary>
public static class NGUITools
{
    /// <summary>
    /// Gives the object a box collider (or re-sizes the one it has) covering its widget, or all
    /// widgets under it when it has none of its own, so touches reach it.
    /// </summary>
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        if (go == null)
        {
            return null;
        }
        BoxCollider box = Require<BoxCollider>(go);
        UIWidget w = FindOwn<UIWidget>(go);
        Bounds b;
        if (w != null)
        {
            Vector3[] corners = w.localCorners;
            b = new Bounds(corners[0], Vector3.zero);
            b.Encapsulate(corners[2]);
        }
        else
        {
            b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, go.transform);
        }
        box.center = b.center;
        box.size = new Vector3(b.size.x, b.size.y, 0f);
        return box;
    }

    /// <summary>
    /// The first T on the object or one of its parents. When none holds one, the object's own
    /// GetComponent answers (null on a real object; a placeholder from a missing prefab makes one).
    /// </summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null)
        {
            return null;
        }
        T comp = FindOwnInParents<T>(go.transform);
        return comp != null ? comp : go.GetComponent<T>();
    }

    /// <summary>Puts the object and all its children on the layer.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null)
        {
            return;
        }
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0, imax = t.childCount; i < imax; ++i)
        {
            SetLayer(t.GetChild(i).gameObject, layer);
        }
    }

    /// <summary>True when the behaviour is enabled and its object is active in the hierarchy.</summary>
    public static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }

    /// <summary>Activates or deactivates the object.</summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go != null && go.activeSelf != state)
        {
            go.SetActive(state);
        }
    }

    /// <summary>The first T the object or one of its parents really holds, or null (never made up).</summary>
    internal static T FindOwnInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T comp = FindOwn<T>(t.gameObject);
            if (comp != null)
            {
                return comp;
            }
        }
        return null;
    }

    /// <summary>The object's T if it really holds one, else a new one (a required companion component).</summary>
    internal static T Require<T>(GameObject go) where T : Component
    {
        T comp = FindOwn<T>(go);
        return comp != null ? comp : go.AddComponent<T>();
    }

    /// <summary>A T the object really holds (never a placeholder's made-up one), or null.</summary>
    internal static T FindOwn<T>(GameObject go) where T : Component
    {
        T[] comps = go.GetComponents<T>();
        return comps.Length > 0 ? comps[0] : null;
    }
}
