// Part of the replacement for the NGUI widget kit: layout arithmetic shared by the widgets.
using UnityEngine;

/// <summary>
/// Layout helpers: pivot offsets, widget bounds in a transform's space, rectangle constraints and
/// the spring step the scroll views use.
/// </summary>
public static class NGUIMath
{
    /// <summary>Where a pivot lies in a widget, from (0,0) bottom-left to (1,1) top-right.</summary>
    public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom)
        {
            v.x = 0.5f;
        }
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight)
        {
            v.x = 1f;
        }
        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right)
        {
            v.y = 0.5f;
        }
        else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight)
        {
            v.y = 1f;
        }
        return v;
    }

    /// <summary>
    /// Bounds of every enabled, active widget under content, as seen from relativeTo. With no
    /// widget the bounds are an empty box at content's position.
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>(false);
        bool any = false;
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        for (int i = 0; i < widgets.Length; ++i)
        {
            UIWidget w = widgets[i];
            if (!w.enabled)
            {
                continue;
            }
            Vector3[] corners = w.worldCorners;
            for (int j = 0; j < 4; ++j)
            {
                Vector3 v = relativeTo.InverseTransformPoint(corners[j]);
                if (!any)
                {
                    any = true;
                    min = v;
                    max = v;
                }
                else
                {
                    min = Vector3.Min(min, v);
                    max = Vector3.Max(max, v);
                }
            }
        }
        if (!any)
        {
            return new Bounds(relativeTo.InverseTransformPoint(content.position), Vector3.zero);
        }
        Bounds b = new Bounds(min, Vector3.zero);
        b.Encapsulate(max);
        return b;
    }

    /// <summary>
    /// Offset that moves the rectangle [minRect,maxRect] inside [minArea,maxArea]; content larger
    /// than the area may slide across it up to its own excess.
    /// </summary>
    public static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
    {
        Vector2 offset = Vector2.zero;
        float contentX = maxRect.x - minRect.x;
        float contentY = maxRect.y - minRect.y;
        float areaX = maxArea.x - minArea.x;
        float areaY = maxArea.y - minArea.y;
        if (contentX > areaX)
        {
            float diff = contentX - areaX;
            minArea.x -= diff;
            maxArea.x += diff;
        }
        if (contentY > areaY)
        {
            float diff = contentY - areaY;
            minArea.y -= diff;
            maxArea.y += diff;
        }
        if (minRect.x < minArea.x)
        {
            offset.x += minArea.x - minRect.x;
        }
        if (maxRect.x > maxArea.x)
        {
            offset.x -= maxRect.x - maxArea.x;
        }
        if (minRect.y < minArea.y)
        {
            offset.y += minArea.y - minRect.y;
        }
        if (maxRect.y > maxArea.y)
        {
            offset.y -= maxRect.y - maxArea.y;
        }
        return offset;
    }

    /// <summary>
    /// Frame-rate independent spring step: moves from toward to as if a lerp by strength/1000 ran
    /// once per millisecond of deltaTime (at most one second).
    /// </summary>
    public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
    {
        if (deltaTime > 1f)
        {
            deltaTime = 1f;
        }
        int ms = Mathf.RoundToInt(deltaTime * 1000f);
        float step = Mathf.Clamp01(0.001f * strength);
        float t = 1f - (float)System.Math.Pow(1f - step, ms);
        return from + (to - from) * t;
    }
}
