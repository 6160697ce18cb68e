// Stand-in for the iTween tweening plug-in: MoveTo to a position or along a path, over its time, on the engine's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A running move tween. MoveTo adds one to the object; each frame it moves the object a step
/// further, eased, to a position or along a path of points (a smooth curve through them), and
/// removes itself when the time is up. A new MoveTo on the same object replaces the running one.
/// Argument names are read whatever their case, as iTween reads them.
/// </summary>
public class iTween : MonoBehaviour
{
    /// <summary>
    /// How the tween's progress is shaped over its time.
    /// </summary>
    public enum EaseType
    {
        easeInQuad,
        linear
    }

    /// <summary>
    /// What happens at the end of the time: none runs once.
    /// </summary>
    public enum LoopType
    {
        none
    }

    private Vector3[] points;
    private bool isLocal;
    private float duration;
    private EaseType easeType;
    private float elapsed;
    private bool stopped;

    /// <summary>
    /// Moves target over "time" seconds (1 by default) with "easetype", to "position" or along
    /// "path" (the points, world or, with "islocal", local; with "movetopath", true by default,
    /// starting from where the object is).
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (target == null)
        {
            return;
        }
        Hashtable clean = new Hashtable(StringComparer.OrdinalIgnoreCase);
        if (args != null)
        {
            foreach (DictionaryEntry entry in args)
            {
                clean[entry.Key.ToString()] = entry.Value;
            }
        }

        bool local = clean["islocal"] is bool && (bool)clean["islocal"];
        Vector3 from = local ? target.transform.localPosition : target.transform.position;
        List<Vector3> nodes = new List<Vector3>();
        Vector3[] path = clean["path"] as Vector3[];
        if (path != null && path.Length > 0)
        {
            bool moveToPath = !(clean["movetopath"] is bool) || (bool)clean["movetopath"];
            if (moveToPath)
            {
                nodes.Add(from);
            }
            nodes.AddRange(path);
        }
        else if (clean["position"] is Vector3)
        {
            nodes.Add(from);
            nodes.Add((Vector3)clean["position"]);
        }
        else
        {
            Debug.LogWarning("[iTween] MoveTo on " + target.name + " has no position or path to move to");
            return;
        }

        foreach (iTween running in target.GetComponents<iTween>())
        {
            running.Stop();
        }
        iTween tween = target.AddComponent<iTween>();
        tween.points = nodes.ToArray();
        tween.isLocal = local;
        tween.duration = clean.ContainsKey("time") ? Convert.ToSingle(clean["time"]) : 1f;
        tween.easeType = clean["easetype"] is EaseType ? (EaseType)clean["easetype"] : EaseType.easeInQuad;
    }

    void Update()
    {
        if (stopped)
        {
            return;
        }
        elapsed += Time.deltaTime;
        float percent = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        Apply(Ease(percent));
        if (percent >= 1f)
        {
            Stop();
        }
    }

    private void Stop()
    {
        stopped = true;
        Destroy(this);
    }

    private float Ease(float t)
    {
        return easeType == EaseType.easeInQuad ? t * t : t;
    }

    private void Apply(float t)
    {
        Vector3 position;
        if (points.Length == 1)
        {
            position = points[0];
        }
        else if (points.Length == 2)
        {
            position = Vector3.LerpUnclamped(points[0], points[1], t);
        }
        else
        {
            position = PointOnPath(t);
        }
        if (isLocal)
        {
            transform.localPosition = position;
        }
        else
        {
            transform.position = position;
        }
    }

    /// <summary>
    /// The point at t (0 to 1) on a Catmull-Rom curve through the points, each span between two
    /// points taking an equal share of t; the ends are extended by mirroring their neighbours.
    /// </summary>
    private Vector3 PointOnPath(float t)
    {
        int last = points.Length - 1;
        int spans = last;
        int span = Math.Min(Mathf.FloorToInt(t * spans), spans - 1);
        float u = t * spans - span;
        Vector3 a = span == 0 ? points[0] + (points[0] - points[1]) : points[span - 1];
        Vector3 b = points[span];
        Vector3 c = points[span + 1];
        Vector3 d = span + 2 > last ? points[last] + (points[last] - points[last - 1]) : points[span + 2];
        return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u)
            + (2f * a - 5f * b + 4f * c - d) * (u * u)
            + (-a + c) * u
            + 2f * b);
    }
}
