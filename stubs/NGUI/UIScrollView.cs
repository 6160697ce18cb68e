// Part of the replacement for the NGUI widget kit: a draggable, clipped scroll view (state only).
using UnityEngine;

/// <summary>
/// Scrolls the content of its panel: moving the panel's transform one way and its clip offset the
/// other, so the children stay put in the panel's space while the visible window slides. Drags
/// arrive through Press/Drag (from UIDragScrollView or the player); on release the content springs
/// back inside the view when the drag effect allows it. Momentum is kept as a value the game reads
/// (currentMomentum) and fades out; it does not carry the content on after release.
/// </summary>
public class UIScrollView : MonoBehaviour
{
    /// <summary>Directions the content may move in.</summary>
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
    }

    /// <summary>How the content behaves when dragged past its edge.</summary>
    public enum DragEffect
    {
        None,
        Momentum,
        MomentumAndSpring,
    }

    /// <summary>When attached scroll bars are visible.</summary>
    public enum ShowCondition
    {
        Always,
        OnlyIfNeeded,
        WhenDragging,
    }

    /// <summary>Drag event with no arguments.</summary>
    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    /// <summary>Keep the content inside the view after a drag.</summary>
    public bool restrictWithinPanel = true;
    public UIProgressBar horizontalScrollBar;
    public UIProgressBar verticalScrollBar;
    public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;

    /// <summary>Raised at the first drag movement after a press.</summary>
    public OnDragNotification onDragStarted;
    /// <summary>Raised when a drag ends (the press is released).</summary>
    public OnDragNotification onDragFinished;

    private UIPanel mPanel;
    private bool mPressed = false;
    private bool mDragStarted = false;
    private Vector3 mMomentum = Vector3.zero;

    /// <summary>The panel of this object (made when missing, as NGUI requires one).</summary>
    public UIPanel panel
    {
        get
        {
            if (mPanel == null)
            {
                mPanel = NGUITools.Require<UIPanel>(gameObject);
            }
            return mPanel;
        }
    }

    /// <summary>Recent drag movement per event, fading to zero after release.</summary>
    public Vector3 currentMomentum
    {
        get { return mMomentum; }
    }

    /// <summary>Bounds of all widgets of the content, in the scroll view's space.</summary>
    public virtual Bounds bounds
    {
        get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
    }

    /// <summary>True when the movement allows horizontal scrolling.</summary>
    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; }
    }

    /// <summary>True when the movement allows vertical scrolling.</summary>
    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted; }
    }

    /// <summary>True when the content is wider than the view.</summary>
    public virtual bool shouldMoveHorizontally
    {
        get
        {
            float size = bounds.size.x;
            if (panel.clipping == UIDrawCall.Clipping.SoftClip)
            {
                size += panel.clipSoftness.x * 2f;
            }
            return Mathf.RoundToInt(size - panel.width) > 0;
        }
    }

    /// <summary>True when the content is taller than the view.</summary>
    public virtual bool shouldMoveVertically
    {
        get
        {
            float size = bounds.size.y;
            if (panel.clipping == UIDrawCall.Clipping.SoftClip)
            {
                size += panel.clipSoftness.y * 2f;
            }
            return Mathf.RoundToInt(size - panel.height) > 0;
        }
    }

    protected virtual void Awake()
    {
        mPanel = NGUITools.Require<UIPanel>(gameObject);
    }

    /// <summary>Brings the content back inside the view along the chosen axes; true if it was outside.</summary>
    public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        Bounds b = bounds;
        Vector3 constraint = panel.CalculateConstrainOffset(b.min, b.max);
        if (!horizontal)
        {
            constraint.x = 0f;
        }
        if (!vertical)
        {
            constraint.y = 0f;
        }
        if (constraint.sqrMagnitude > 0.1f)
        {
            if (!instant && dragEffect == DragEffect.MomentumAndSpring)
            {
                Vector3 pos = transform.localPosition + constraint;
                pos.x = Mathf.Round(pos.x);
                pos.y = Mathf.Round(pos.y);
                SpringPanel.Begin(panel.gameObject, pos, 8f);
            }
            else
            {
                MoveRelative(constraint);
                if (Mathf.Abs(constraint.x) > 0.01f)
                {
                    mMomentum.x = 0f;
                }
                if (Mathf.Abs(constraint.y) > 0.01f)
                {
                    mMomentum.y = 0f;
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>Stops a running spring on the panel.</summary>
    public void DisableSpring()
    {
        SpringPanel sp = NGUITools.FindOwn<SpringPanel>(gameObject);
        if (sp != null)
        {
            sp.enabled = false;
        }
    }

    /// <summary>Sets the attached scroll bars from where the view sits over the content.</summary>
    public void UpdateScrollbars()
    {
        if (horizontalScrollBar == null && verticalScrollBar == null)
        {
            return;
        }
        Bounds b = bounds;
        Vector4 clip = panel.finalClipRegion;
        if (horizontalScrollBar != null && b.max.x > b.min.x)
        {
            float ex = clip.z * 0.5f;
            float viewMin = clip.x - ex;
            float viewMax = clip.x + ex;
            UpdateScrollbar(horizontalScrollBar, viewMin - b.min.x, b.max.x - viewMax, b.size.x, false);
        }
        if (verticalScrollBar != null && b.max.y > b.min.y)
        {
            float ey = clip.w * 0.5f;
            float viewMin = clip.y - ey;
            float viewMax = clip.y + ey;
            UpdateScrollbar(verticalScrollBar, viewMin - b.min.y, b.max.y - viewMax, b.size.y, true);
        }
    }

    /// <summary>
    /// Hidden content before and after the view gives the bar's value (0 at the start) and, for a
    /// scroll bar, its size (the visible share).
    /// </summary>
    private void UpdateScrollbar(UIProgressBar bar, float before, float after, float contentSize, bool inverted)
    {
        if (contentSize == 0f)
        {
            return;
        }
        before = Mathf.Clamp01(before / contentSize);
        after = Mathf.Clamp01(after / contentSize);
        float hidden = before + after;
        if (inverted)
        {
            bar.value = hidden > 0.001f ? 1f - before / hidden : 0f;
        }
        else
        {
            bar.value = hidden > 0.001f ? before / hidden : 1f;
        }
        UIScrollBar sb = bar as UIScrollBar;
        if (sb != null)
        {
            sb.barSize = 1f - hidden;
        }
    }

    /// <summary>
    /// Places the view over the content: x from 0 (left edge) to 1 (right edge), y from 0 (top) to
    /// 1 (bottom). Moves the panel and its clip offset (or only the offset when updating scroll bars).
    /// </summary>
    public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        DisableSpring();
        Bounds b = bounds;
        if (b.min.x == b.max.x || b.min.y == b.max.y)
        {
            return;
        }
        UIPanel p = panel;
        Vector4 clip = p.finalClipRegion;
        float hx = clip.z * 0.5f;
        float hy = clip.w * 0.5f;
        float left = b.min.x + hx;
        float right = b.max.x - hx;
        float bottom = b.min.y + hy;
        float top = b.max.y - hy;
        if (p.clipping == UIDrawCall.Clipping.SoftClip)
        {
            left -= p.clipSoftness.x;
            right += p.clipSoftness.x;
            bottom -= p.clipSoftness.y;
            top += p.clipSoftness.y;
        }
        float ox = Mathf.Lerp(left, right, x);
        float oy = Mathf.Lerp(top, bottom, y);
        if (!updateScrollbars)
        {
            Vector3 pos = transform.localPosition;
            if (canMoveHorizontally)
            {
                pos.x += clip.x - ox;
            }
            if (canMoveVertically)
            {
                pos.y += clip.y - oy;
            }
            transform.localPosition = pos;
        }
        if (canMoveHorizontally)
        {
            clip.x = ox;
        }
        if (canMoveVertically)
        {
            clip.y = oy;
        }
        Vector4 cr = p.baseClipRegion;
        if (p.clipping == UIDrawCall.Clipping.None)
        {
            cr = Vector4.zero;
        }
        p.clipOffset = new Vector2(clip.x - cr.x, clip.y - cr.y);
        if (updateScrollbars)
        {
            UpdateScrollbars();
        }
    }

    /// <summary>Lines the content's top-left corner up with the view's and stops any movement.</summary>
    public void ResetPosition()
    {
        if (!NGUITools.GetActive(this))
        {
            return;
        }
        mMomentum = Vector3.zero;
        SetDragAmount(0f, 0f, false);
        SetDragAmount(0f, 0f, true);
    }

    /// <summary>Moves the content by an offset in the scroll view's parent space.</summary>
    public virtual void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        Vector2 co = panel.clipOffset;
        co.x -= relative.x;
        co.y -= relative.y;
        panel.clipOffset = co;
        UpdateScrollbars();
    }

    /// <summary>
    /// Starts (true) or ends (false) a drag. On release the content is brought back inside the view
    /// (springing with MomentumAndSpring, at once otherwise) and onDragFinished is raised.
    /// </summary>
    public void Press(bool pressed)
    {
        if (!enabled || !gameObject.activeInHierarchy)
        {
            return;
        }
        if (pressed)
        {
            mPressed = true;
            mDragStarted = false;
            mMomentum = Vector3.zero;
            DisableSpring();
            return;
        }
        if (!mPressed)
        {
            return;
        }
        mPressed = false;
        if (restrictWithinPanel && panel.clipping != UIDrawCall.Clipping.None)
        {
            RestrictWithinBounds(dragEffect == DragEffect.None, canMoveHorizontally, canMoveVertically);
        }
        if (mDragStarted && onDragFinished != null)
        {
            onDragFinished();
        }
        mDragStarted = false;
    }

    /// <summary>
    /// Drags the content by a movement in UI units (a press must be held). Only the allowed axes
    /// move; past the edge a spring drag moves half as far, other effects stop at the edge.
    /// </summary>
    public void Drag(Vector2 delta)
    {
        if (!mPressed || !enabled || !gameObject.activeInHierarchy)
        {
            return;
        }
        if (!mDragStarted)
        {
            mDragStarted = true;
            if (onDragStarted != null)
            {
                onDragStarted();
            }
        }
        Vector3 offset = new Vector3(delta.x, delta.y, 0f);
        if (movement == Movement.Horizontal)
        {
            offset.y = 0f;
        }
        else if (movement == Movement.Vertical)
        {
            offset.x = 0f;
        }
        bool clipped = panel.clipping != UIDrawCall.Clipping.None;
        if (restrictWithinPanel && clipped && dragEffect == DragEffect.MomentumAndSpring)
        {
            Bounds b = bounds;
            if (panel.CalculateConstrainOffset(b.min, b.max).magnitude > 1f)
            {
                offset *= 0.5f;
            }
        }
        mMomentum = offset;
        MoveRelative(offset);
        if (restrictWithinPanel && clipped && dragEffect != DragEffect.MomentumAndSpring)
        {
            RestrictWithinBounds(true, canMoveHorizontally, canMoveVertically);
        }
    }

    protected virtual void LateUpdate()
    {
        if (!mPressed && mMomentum.sqrMagnitude > 0f)
        {
            mMomentum = NGUIMath.SpringLerp(mMomentum, Vector3.zero, 9f, RealTime.deltaTime);
            if (mMomentum.magnitude < 0.0001f)
            {
                mMomentum = Vector3.zero;
            }
        }
        FadeScrollBars();
    }

    /// <summary>Shows the attached scroll bars as the show condition says, fading them in and out.</summary>
    private void FadeScrollBars()
    {
        if (showScrollBars == ShowCondition.Always || (horizontalScrollBar == null && verticalScrollBar == null))
        {
            return;
        }
        bool vertical = false;
        bool horizontal = false;
        if (showScrollBars != ShowCondition.WhenDragging || mPressed || mMomentum.magnitude > 0.01f)
        {
            vertical = shouldMoveVertically;
            horizontal = shouldMoveHorizontally;
        }
        float delta = RealTime.deltaTime;
        if (verticalScrollBar != null)
        {
            verticalScrollBar.alpha = Mathf.Clamp01(verticalScrollBar.alpha + (vertical ? delta * 6f : -delta * 3f));
        }
        if (horizontalScrollBar != null)
        {
            horizontalScrollBar.alpha = Mathf.Clamp01(horizontalScrollBar.alpha + (horizontal ? delta * 6f : -delta * 3f));
        }
    }
}
