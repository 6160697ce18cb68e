// Part of the replacement for the NGUI widget kit: the base widget (state only, no renderer).
using UnityEngine;

/// <summary>
/// A rectangle of UI: size, pivot, draw depth and tint. Nothing is drawn; the state is what the
/// game and the player's screen read.
/// </summary>
public class UIWidget : UIRect
{
    /// <summary>Point of the rectangle the transform's position stands for.</summary>
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    protected Color mColor = Color.white;
    protected Pivot mPivot = Pivot.Center;
    protected int mWidth = 100;
    protected int mHeight = 100;
    protected int mDepth = 0;
    protected Vector4 mDrawRegion = new Vector4(0f, 0f, 1f, 1f);

    /// <summary>Tint, alpha included.</summary>
    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    /// <summary>Own opacity: the color's alpha.</summary>
    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    /// <summary>Point of the rectangle at the transform's position.</summary>
    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    /// <summary>Draw order among widgets of the same panel.</summary>
    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    /// <summary>Width in pixels (at least 2).</summary>
    public virtual int width
    {
        get { return mWidth; }
        set { mWidth = Mathf.Max(2, value); }
    }

    /// <summary>Height in pixels (at least 2).</summary>
    public int height
    {
        get { return mHeight; }
        set { mHeight = Mathf.Max(2, value); }
    }

    /// <summary>Part of the rectangle that is drawn (x0, y0, x1, y1 from 0 to 1), as a bar fills it.</summary>
    public Vector4 drawRegion
    {
        get { return mDrawRegion; }
        set { mDrawRegion = value; }
    }

    /// <summary>Rounds the position to whole pixels and the scale to unit size, keeping its sign.</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        pos.z = Mathf.Round(pos.z);
        transform.localPosition = pos;
        Vector3 ls = transform.localScale;
        transform.localScale = new Vector3(Mathf.Sign(ls.x), Mathf.Sign(ls.y), 1f);
    }

    /// <summary>Corners in own space: bottom-left, top-left, top-right, bottom-right.</summary>
    public Vector3[] localCorners
    {
        get
        {
            Vector2 offset = NGUIMath.GetPivotOffset(mPivot);
            float x0 = -offset.x * mWidth;
            float y0 = -offset.y * mHeight;
            float x1 = x0 + mWidth;
            float y1 = y0 + mHeight;
            return new Vector3[]
            {
                new Vector3(x0, y0, 0f),
                new Vector3(x0, y1, 0f),
                new Vector3(x1, y1, 0f),
                new Vector3(x1, y0, 0f),
            };
        }
    }

    /// <summary>Corners in world space, same order as localCorners.</summary>
    public override Vector3[] worldCorners
    {
        get
        {
            Vector3[] corners = localCorners;
            for (int i = 0; i < 4; ++i)
            {
                corners[i] = transform.TransformPoint(corners[i]);
            }
            return corners;
        }
    }
}
