// Part of the replacement for the NGUI widget kit: the common base of widgets and panels.
using UnityEngine;

/// <summary>
/// Base of everything NGUI lays out (widgets and panels): an opacity and the corners of the
/// rectangle in world space.
/// </summary>
public abstract class UIRect : MonoBehaviour
{
    /// <summary>Own opacity, 0 to 1.</summary>
    public abstract float alpha { get; set; }

    /// <summary>Corners in world space: bottom-left, top-left, top-right, bottom-right.</summary>
    public abstract Vector3[] worldCorners { get; }
}
