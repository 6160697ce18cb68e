// Stand-in for the iTween plug-in's path component: a named list of points that iTween.MoveTo can follow.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A path placed on an object: while the object is enabled its points can be had by the path's
/// name (any case) from GetPath.
/// </summary>
public class iTweenPath : MonoBehaviour
{
    private static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// The name GetPath finds the path by.
    /// </summary>
    public string pathName = string.Empty;

    /// <summary>
    /// The points of the path, in order.
    /// </summary>
    public List<Vector3> nodes = new List<Vector3>();

    void OnEnable()
    {
        if (!string.IsNullOrEmpty(pathName))
        {
            paths[pathName] = this;
        }
    }

    void OnDisable()
    {
        iTweenPath current;
        if (!string.IsNullOrEmpty(pathName) && paths.TryGetValue(pathName, out current) && current == this)
        {
            paths.Remove(pathName);
        }
    }

    /// <summary>
    /// The points of the enabled path of that name, or null (logged) when there is none.
    /// </summary>
    public static Vector3[] GetPath(string requestedName)
    {
        iTweenPath path;
        if (requestedName != null && paths.TryGetValue(requestedName, out path))
        {
            return path.nodes.ToArray();
        }
        Debug.LogWarning("[iTweenPath] no path named " + requestedName);
        return null;
    }
}
