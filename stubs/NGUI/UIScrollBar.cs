// Part of the replacement for the NGUI widget kit: a scroll bar (position and thumb size).
using UnityEngine;

/// <summary>
/// A slider whose thumb size (barSize, the visible share of the content) and position (value)
/// follow a scroll view; the foreground covers barSize of the track at the value.
/// </summary>
public class UIScrollBar : UISlider
{
    protected float mSize = 1f;

    /// <summary>Share of the track the thumb covers, 0 to 1.</summary>
    public float barSize
    {
        get { return mSize; }
        set
        {
            float val = Mathf.Clamp01(value);
            if (float.IsNaN(value))
            {
                val = 0f;
            }
            if (mSize != val)
            {
                mSize = val;
                ForceUpdate();
            }
        }
    }

    /// <summary>Places the thumb: barSize long, at value along the free part of the track.</summary>
    public override void ForceUpdate()
    {
        if (mFG == null)
        {
            return;
        }
        float start = (1f - mSize) * value;
        float end = start + mSize;
        if (isInverted)
        {
            float s = 1f - end;
            end = 1f - start;
            start = s;
        }
        if (isHorizontal)
        {
            mFG.drawRegion = new Vector4(start, 0f, end, 1f);
        }
        else
        {
            mFG.drawRegion = new Vector4(0f, start, 1f, end);
        }
    }
}
