// Part of the replacement for the NGUI widget kit: tweens a widget's width.
using UnityEngine;

/// <summary>Changes the widget's width from one value to another.</summary>
public class TweenWidth : UITweener
{
    public int from = 100;
    public int to = 100;

    private UIWidget mWidget;

    /// <summary>The widget on this object.</summary>
    private UIWidget cachedWidget
    {
        get
        {
            if (mWidget == null)
            {
                mWidget = GetComponent<UIWidget>();
            }
            return mWidget;
        }
    }

    /// <summary>The width the tween drives.</summary>
    public int value
    {
        get { return cachedWidget != null ? cachedWidget.width : 0; }
        set
        {
            if (cachedWidget != null)
            {
                cachedWidget.width = value;
            }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.RoundToInt(from * (1f - factor) + to * factor);
    }

    /// <summary>Changes the widget from its current width to width over duration.</summary>
    public static TweenWidth Begin(UIWidget widget, float duration, int width)
    {
        TweenWidth comp = UITweener.Begin<TweenWidth>(widget.gameObject, duration);
        comp.from = widget.width;
        comp.to = width;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
