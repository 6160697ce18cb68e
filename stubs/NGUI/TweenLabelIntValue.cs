// Part of the replacement for the NGUI widget kit: tweens the whole number a label shows.
using System;
using UnityEngine;

/// <summary>
/// Counts a whole number from one value to another over the duration. On its first frame and
/// each time the number changes OnChangeValue runs (when none is set, the object's label shows
/// the number); at the end OnComplete runs.
/// </summary>
public class TweenLabelIntValue : UITweener
{
    public int from = 0;
    public int to = 0;

    /// <summary>Runs each time Value changes.</summary>
    public Action OnChangeValue;
    /// <summary>Runs once when the count reaches its end.</summary>
    public Action OnComplete;

    private int mValue;
    private bool mShown;
    private UILabel mLabel;

    /// <summary>The number reached so far.</summary>
    public int Value
    {
        get { return mValue; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        int v = Mathf.RoundToInt(from + (to - from) * factor);
        if (v != mValue || isFinished || !mShown)
        {
            mValue = v;
            mShown = true;
            ShowValue();
        }
        if (isFinished && OnComplete != null)
        {
            OnComplete();
        }
    }

    private void ShowValue()
    {
        if (OnChangeValue != null)
        {
            OnChangeValue();
            return;
        }
        if (mLabel == null)
        {
            mLabel = NGUITools.FindOwn<UILabel>(gameObject);
        }
        if (mLabel != null)
        {
            mLabel.text = mValue.ToString();
        }
    }

    /// <summary>Counts the object's number from from to to over duration; earlier callbacks are dropped.</summary>
    public static TweenLabelIntValue Begin(GameObject go, float duration, int from, int to)
    {
        TweenLabelIntValue comp = UITweener.Begin<TweenLabelIntValue>(go, duration);
        comp.from = from;
        comp.to = to;
        comp.mValue = from;
        comp.mShown = false;
        comp.OnChangeValue = null;
        comp.OnComplete = null;
        return comp;
    }
}
