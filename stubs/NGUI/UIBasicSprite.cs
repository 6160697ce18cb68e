// Part of the replacement for the NGUI widget kit: the base of sprites and textures.
using UnityEngine;

/// <summary>
/// A widget that shows an image: how it covers its rectangle and, when Filled, how much of it is
/// filled and in which direction.
/// </summary>
public abstract class UIBasicSprite : UIWidget
{
    /// <summary>How the image covers the rectangle.</summary>
    public enum Type
    {
        Simple,
        Sliced,
        Tiled,
        Filled,
        Advanced,
    }

    /// <summary>Direction a Filled image fills in.</summary>
    public enum FillDirection
    {
        Horizontal,
        Vertical,
        Radial90,
        Radial180,
        Radial360,
    }

    protected Type mType = Type.Simple;
    protected FillDirection mFillDirection = FillDirection.Radial360;
    protected float mFillAmount = 1f;
    protected bool mInvert = false;

    /// <summary>How the image covers the rectangle.</summary>
    public Type type
    {
        get { return mType; }
        set { mType = value; }
    }

    /// <summary>Direction a Filled image fills in.</summary>
    public FillDirection fillDirection
    {
        get { return mFillDirection; }
        set { mFillDirection = value; }
    }

    /// <summary>Share of a Filled image shown, 0 to 1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }

    /// <summary>Fills from the other end.</summary>
    public bool invert
    {
        get { return mInvert; }
        set { mInvert = value; }
    }
}
