// Part of the replacement for the NGUI widget kit: a progress bar (value and fill state, no renderer).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A bar showing a value from 0 to 1: the foreground widget is filled to the value (fillAmount of
/// a Filled sprite, else its draw region). Changing the value runs onChange.
/// </summary>
public class UIProgressBar : UIWidgetContainer
{
    /// <summary>Direction the bar fills in.</summary>
    public enum FillDirection
    {
        LeftToRight,
        RightToLeft,
        BottomToTop,
        TopToBottom,
    }

    /// <summary>The bar whose onChange list is running, else null.</summary>
    public static UIProgressBar current;

    /// <summary>Run when the value changes.</summary>
    public List<EventDelegate> onChange = new List<EventDelegate>();

    protected UIWidget mFG;
    protected float mValue = 1f;
    protected FillDirection mFill = FillDirection.LeftToRight;

    /// <summary>The widget filled to the value.</summary>
    public UIWidget foregroundWidget
    {
        get { return mFG; }
        set
        {
            if (!ReferenceEquals(mFG, value))
            {
                mFG = value;
                ForceUpdate();
            }
        }
    }

    /// <summary>Direction the bar fills in.</summary>
    public FillDirection fillDirection
    {
        get { return mFill; }
        set
        {
            if (mFill != value)
            {
                mFill = value;
                ForceUpdate();
            }
        }
    }

    /// <summary>The value, 0 to 1.</summary>
    public float value
    {
        get { return mValue; }
        set
        {
            Set(value, true);
        }
    }

    /// <summary>Opacity of the bar: its own widget's and the foreground's.</summary>
    public float alpha
    {
        get
        {
            if (mFG != null)
            {
                return mFG.alpha;
            }
            UIWidget own = NGUITools.FindOwn<UIWidget>(gameObject);
            return own != null ? own.alpha : 1f;
        }
        set
        {
            if (mFG != null)
            {
                mFG.alpha = value;
            }
            UIWidget own = NGUITools.FindOwn<UIWidget>(gameObject);
            if (own != null)
            {
                own.alpha = value;
            }
        }
    }

    protected bool isHorizontal
    {
        get { return mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft; }
    }

    protected bool isInverted
    {
        get { return mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom; }
    }

    /// <summary>Sets the value (clamped to 0..1); when it changes the fill follows and, if notify, onChange runs.</summary>
    protected void Set(float input, bool notify)
    {
        float val = Mathf.Clamp01(input);
        if (float.IsNaN(input))
        {
            val = 0f;
        }
        if (mValue == val)
        {
            return;
        }
        mValue = val;
        ForceUpdate();
        if (notify && current == null && NGUITools.GetActive(this) && EventDelegate.IsValid(onChange))
        {
            current = this;
            try
            {
                EventDelegate.Execute(onChange);
            }
            finally
            {
                current = null;
            }
        }
    }

    /// <summary>Brings the foreground's fill in line with the value.</summary>
    public virtual void ForceUpdate()
    {
        if (mFG == null)
        {
            return;
        }
        float v = value;
        UIBasicSprite sprite = mFG as UIBasicSprite;
        if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
        {
            if (sprite.fillDirection == UIBasicSprite.FillDirection.Horizontal || sprite.fillDirection == UIBasicSprite.FillDirection.Vertical)
            {
                sprite.fillDirection = isHorizontal ? UIBasicSprite.FillDirection.Horizontal : UIBasicSprite.FillDirection.Vertical;
                sprite.invert = isInverted;
            }
            sprite.fillAmount = v;
        }
        else if (isHorizontal)
        {
            mFG.drawRegion = isInverted ? new Vector4(1f - v, 0f, 1f, 1f) : new Vector4(0f, 0f, v, 1f);
        }
        else
        {
            mFG.drawRegion = isInverted ? new Vector4(0f, 1f - v, 1f, 1f) : new Vector4(0f, 0f, 1f, v);
        }
    }
}
