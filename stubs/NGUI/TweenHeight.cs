// Part of the replacement for the NGUI widget kit: tweens a widget's height.
using UnityEngine;

/// <summary>Changes the widget's height from one value to another.</summary>
public class TweenHeight : UITweener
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

    /// <summary>The height the tween drives.</summary>
    public int value
    {
        get { return cachedWidget != null ? cachedWidget.height : 0; }
        set
        {
            if (cachedWidget != null)
            {
                cachedWidget.height = value;
            }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.RoundToInt(from * (1f - factor) + to * factor);
    }

    /// <summary>Changes the widget from its current height to height over duration.</summary>
    public static TweenHeight Begin(UIWidget widget, float duration, int height)
    {
        TweenHeight comp = UITweener.Begin<TweenHeight>(widget.gameObject, duration);
        comp.from = widget.height;
        comp.to = height;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
