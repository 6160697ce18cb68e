// Part of the replacement for the NGUI widget kit: lays children out in rows and columns by their size.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places its active children, in child order, in a table of columns cells a row (0: all in one
/// row). Each column is as wide as its widest child and each row as tall as its tallest (sizes from
/// the children's widgets), with padding on every side of a cell; rows go down from the origin.
/// Reposition does it now; repositionNow does it at the end of the frame.
/// </summary>
public class UITable : UIWidgetContainer
{
    /// <summary>Cells per row (0: one row).</summary>
    public int columns = 0;
    /// <summary>Space kept on each side of every cell.</summary>
    public Vector2 padding = Vector2.zero;

    private bool mReposition = false;

    /// <summary>Set true to lay out at the end of this frame.</summary>
    public bool repositionNow
    {
        get { return mReposition; }
        set
        {
            if (value)
            {
                mReposition = true;
                enabled = true;
            }
        }
    }

    protected virtual void Start()
    {
        Reposition();
        enabled = false;
    }

    protected virtual void LateUpdate()
    {
        if (mReposition)
        {
            Reposition();
        }
        enabled = false;
    }

    /// <summary>Lays the active children out now.</summary>
    public virtual void Reposition()
    {
        mReposition = false;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (t.gameObject.activeSelf)
            {
                list.Add(t);
            }
        }
        if (list.Count == 0)
        {
            return;
        }

        int count = list.Count;
        int cols = columns > 0 ? Mathf.Min(columns, count) : count;
        int rows = (count + cols - 1) / cols;
        Bounds[] bounds = new Bounds[count];
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[rows];
        for (int i = 0; i < count; ++i)
        {
            Transform t = list[i];
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t, t);
            Vector3 scale = t.localScale;
            b.SetMinMax(Vector3.Scale(b.min, scale), Vector3.Scale(b.max, scale));
            bounds[i] = b;
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], b.size.x);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], b.size.y);
        }

        float rowTop = 0f;
        for (int r = 0; r < rows; ++r)
        {
            float colLeft = 0f;
            for (int c = 0; c < cols && r * cols + c < count; ++c)
            {
                int i = r * cols + c;
                Transform t = list[i];
                Vector3 pos = t.localPosition;
                pos.x = colLeft + padding.x - bounds[i].min.x;
                pos.y = -(rowTop + padding.y) - bounds[i].max.y;
                t.localPosition = pos;
                colLeft += colWidth[c] + padding.x * 2f;
            }
            rowTop += rowHeight[r] + padding.y * 2f;
        }
    }
}
