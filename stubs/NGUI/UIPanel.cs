// Part of the replacement for the NGUI widget kit: a panel (clip region and draw order, no renderer).
using UnityEngine;

/// <summary>
/// Groups widgets: their shared alpha, draw depth, render queue and clip region. Moving the clip
/// offset (as the scroll views do) raises onClipMove.
/// </summary>
public class UIPanel : UIRect
{
    /// <summary>How the render queue of the panel is chosen.</summary>
    public enum RenderQueue
    {
        Automatic,
        StartAt,
        Explicit,
    }

    /// <summary>Called with the panel when its clip region moved.</summary>
    public delegate void OnClippingMoved(UIPanel panel);

    /// <summary>Raised each time the clip offset or clip region changes.</summary>
    public OnClippingMoved onClipMove;

    /// <summary>How the render queue is chosen.</summary>
    public RenderQueue renderQueue = RenderQueue.Automatic;
    /// <summary>First render queue of the panel's draw calls when not automatic.</summary>
    public int startingRenderQueue = 3000;

    private float mAlpha = 1f;
    private int mDepth = 0;
    private int mSortingOrder = 0;
    [SerializeField]
    private UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField]
    private Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField]
    private Vector2 mClipSoftness = new Vector2(4f, 4f);
    [SerializeField]
    private Vector2 mClipOffset = Vector2.zero;

    /// <summary>Opacity shared by every widget of the panel.</summary>
    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    /// <summary>Draw order among panels.</summary>
    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    /// <summary>Sorting order of the panel's draw calls.</summary>
    public int sortingOrder
    {
        get { return mSortingOrder; }
        set { mSortingOrder = value; }
    }

    /// <summary>How the panel clips its content.</summary>
    public UIDrawCall.Clipping clipping
    {
        get { return mClipping; }
        set
        {
            if (mClipping != value)
            {
                mClipping = value;
                RaiseClipMove();
            }
        }
    }

    /// <summary>Soft edge width of a soft clip.</summary>
    public Vector2 clipSoftness
    {
        get { return mClipSoftness; }
        set { mClipSoftness = value; }
    }

    /// <summary>Shift of the clip region from its base, kept opposite to the panel's own movement by the scroll views.</summary>
    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set
        {
            if (Mathf.Abs(mClipOffset.x - value.x) > 0.001f || Mathf.Abs(mClipOffset.y - value.y) > 0.001f)
            {
                mClipOffset = value;
                RaiseClipMove();
            }
        }
    }

    /// <summary>Clip rectangle before the offset: center x, center y, width, height.</summary>
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set
        {
            if (Mathf.Abs(mClipRange.x - value.x) > 0.001f || Mathf.Abs(mClipRange.y - value.y) > 0.001f ||
                Mathf.Abs(mClipRange.z - value.z) > 0.001f || Mathf.Abs(mClipRange.w - value.w) > 0.001f)
            {
                mClipRange = value;
                RaiseClipMove();
            }
        }
    }

    /// <summary>
    /// Visible rectangle in the panel's space (center x, center y, width, height): the base region
    /// plus the offset when clipping, else the whole screen.
    /// </summary>
    public Vector4 finalClipRegion
    {
        get
        {
            Vector2 size = GetViewSize();
            if (mClipping != UIDrawCall.Clipping.None)
            {
                return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, size.x, size.y);
            }
            return new Vector4(mClipOffset.x, mClipOffset.y, size.x, size.y);
        }
    }

    /// <summary>Width of the visible area.</summary>
    public float width
    {
        get { return GetViewSize().x; }
    }

    /// <summary>Height of the visible area.</summary>
    public float height
    {
        get { return GetViewSize().y; }
    }

    /// <summary>Size of the visible area: the clip size when clipping, else the screen size.</summary>
    public Vector2 GetViewSize()
    {
        if (mClipping != UIDrawCall.Clipping.None)
        {
            return new Vector2(mClipRange.z, mClipRange.w);
        }
        return new Vector2(Screen.width, Screen.height);
    }

    /// <summary>Corners of the visible area in world space: bottom-left, top-left, top-right, bottom-right.</summary>
    public override Vector3[] worldCorners
    {
        get
        {
            Vector4 cr = finalClipRegion;
            float x0 = cr.x - 0.5f * cr.z;
            float y0 = cr.y - 0.5f * cr.w;
            float x1 = x0 + cr.z;
            float y1 = y0 + cr.w;
            Transform t = transform;
            return new Vector3[]
            {
                t.TransformPoint(new Vector3(x0, y0, 0f)),
                t.TransformPoint(new Vector3(x0, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y0, 0f)),
            };
        }
    }

    /// <summary>Offset that brings the box [min,max] (panel space) inside the visible area.</summary>
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector4 cr = finalClipRegion;
        float offsetX = cr.z * 0.5f;
        float offsetY = cr.w * 0.5f;
        Vector2 minArea = new Vector2(cr.x - offsetX, cr.y - offsetY);
        Vector2 maxArea = new Vector2(cr.x + offsetX, cr.y + offsetY);
        Vector2 offset = NGUIMath.ConstrainRect(min, max, minArea, maxArea);
        return new Vector3(offset.x, offset.y, 0f);
    }

    private void RaiseClipMove()
    {
        if (onClipMove != null)
        {
            onClipMove(this);
        }
    }
}
