// Part of the replacement for the NGUI widget kit: scales a button while it is pressed or hovered.
using UnityEngine;

/// <summary>
/// On press (or hover) tweens the target's scale to its first scale times pressed (or hover), and
/// back on release.
/// </summary>
public class UIButtonScale : MonoBehaviour
{
    /// <summary>Object scaled (this one when not set).</summary>
    private Transform tweenTarget;
    /// <summary>Scale factor while hovered.</summary>
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    /// <summary>Scale factor while pressed.</summary>
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    /// <summary>Seconds each change takes.</summary>
    private float duration = 0.2f;

    private Vector3 mScale;
    private bool mStarted = false;

    protected virtual void Start()
    {
        if (mStarted)
        {
            return;
        }
        mStarted = true;
        if (tweenTarget == null)
        {
            tweenTarget = transform;
        }
        mScale = tweenTarget.localScale;
    }

    protected virtual void OnDisable()
    {
        if (mStarted && tweenTarget != null)
        {
            TweenScale tc = NGUITools.FindOwn<TweenScale>(tweenTarget.gameObject);
            if (tc != null)
            {
                tc.value = mScale;
                tc.enabled = false;
            }
        }
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (!enabled)
        {
            return;
        }
        Start();
        TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : mScale).method = UITweener.Method.EaseInOut;
    }

    protected virtual void OnHover(bool isOver)
    {
        if (!enabled)
        {
            return;
        }
        Start();
        TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
    }
}
