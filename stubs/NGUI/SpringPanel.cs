// Part of the replacement for the NGUI widget kit: springs a panel to a position on the engine's frames.
using UnityEngine;

/// <summary>
/// Moves a panel's transform toward a target position a little each frame (faster with more
/// strength), shifting its clip offset the opposite way so the content scrolls; at the target it
/// stops and raises onFinished.
/// </summary>
public class SpringPanel : MonoBehaviour
{
    /// <summary>Called when the panel reached its target.</summary>
    public delegate void OnFinished();

    /// <summary>Local position the panel moves to.</summary>
    public Vector3 target = Vector3.zero;
    /// <summary>How fast it gets there.</summary>
    public float strength = 10f;
    /// <summary>Raised once when the target is reached.</summary>
    public OnFinished onFinished;

    private UIPanel mPanel;
    private UIScrollView mDrag;

    protected virtual void Start()
    {
        CacheParts();
    }

    private void CacheParts()
    {
        if (mPanel == null)
        {
            mPanel = NGUITools.Require<UIPanel>(gameObject);
        }
        if (mDrag == null)
        {
            mDrag = NGUITools.FindOwn<UIScrollView>(gameObject);
        }
    }

    protected virtual void Update()
    {
        AdvanceTowardsPosition();
    }

    /// <summary>One frame of movement; at the target the spring disables itself and raises onFinished.</summary>
    protected virtual void AdvanceTowardsPosition()
    {
        CacheParts();
        float delta = RealTime.deltaTime;
        bool trigger = false;
        Vector3 before = transform.localPosition;
        Vector3 after = NGUIMath.SpringLerp(before, target, strength, delta);
        if ((after - target).sqrMagnitude < 0.01f)
        {
            after = target;
            enabled = false;
            trigger = true;
        }
        transform.localPosition = after;
        Vector3 offset = after - before;
        Vector2 cr = mPanel.clipOffset;
        cr.x -= offset.x;
        cr.y -= offset.y;
        mPanel.clipOffset = cr;
        if (mDrag != null)
        {
            mDrag.UpdateScrollbars();
        }
        if (trigger && onFinished != null)
        {
            onFinished();
        }
    }

    /// <summary>Starts (or redirects) the object's spring toward pos; any earlier onFinished is dropped.</summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = NGUITools.Require<SpringPanel>(go);
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
