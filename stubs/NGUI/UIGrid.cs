// Part of the replacement for the NGUI widget kit: lays children out in fixed-size cells.
using UnityEngine;

/// <summary>
/// Places its active children, in child order, in cells of cellWidth x cellHeight: the first at
/// the origin, then to the right (Horizontal) or downward (Vertical), maxPerLine to a line (0: one
/// line). Reposition does it now; repositionNow does it on the next frame.
/// </summary>
public class UIGrid : UIWidgetContainer
{
    /// <summary>Direction cells are filled in.</summary>
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    /// <summary>Cells per line (0: one line).</summary>
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    private bool mReposition = false;

    /// <summary>Set true to lay out on the next frame (enables the grid for that frame).</summary>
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

    protected virtual void Update()
    {
        Reposition();
        enabled = false;
    }

    /// <summary>Lays the active children out now.</summary>
    public virtual void Reposition()
    {
        mReposition = false;
        int x = 0;
        int y = 0;
        Transform myTrans = transform;
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (!t.gameObject.activeSelf)
            {
                continue;
            }
            float depth = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, depth)
                : new Vector3(cellWidth * y, -cellHeight * x, depth);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}
