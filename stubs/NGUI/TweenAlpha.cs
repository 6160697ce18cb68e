// Part of the replacement for the NGUI widget kit: tweens a widget's or panel's alpha.
using UnityEngine;

/// <summary>Fades the object's widget or panel from one alpha to another.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private UIRect mRect;

    /// <summary>The widget or panel faded (the first on the object, else below it).</summary>
    private UIRect cachedRect
    {
        get
        {
            if (mRect == null)
            {
                mRect = NGUITools.FindOwn<UIRect>(gameObject);
                if (mRect == null)
                {
                    mRect = GetComponentInChildren<UIRect>();
                }
            }
            return mRect;
        }
    }

    /// <summary>The alpha the tween drives.</summary>
    public float value
    {
        get { return cachedRect != null ? cachedRect.alpha : 1f; }
        set
        {
            if (cachedRect != null)
            {
                cachedRect.alpha = value;
            }
        }
    }

    /// <summary>Old name of value.</summary>
    public float alpha
    {
        get { return value; }
        set { this.value = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }

    /// <summary>Fades the object from its current alpha to alpha over duration.</summary>
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
