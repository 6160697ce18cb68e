// Part of the replacement for the NGUI widget kit: a texture widget (texture and UV rectangle, no renderer).
using UnityEngine;

/// <summary>A widget showing a whole texture, or the part its UV rectangle selects.</summary>
public class UITexture : UIBasicSprite
{
    private Texture mTexture;
    private Rect mRect = new Rect(0f, 0f, 1f, 1f);

    /// <summary>Texture shown.</summary>
    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    /// <summary>Part of the texture shown, in UV space (0..1).</summary>
    public Rect uvRect
    {
        get { return mRect; }
        set { mRect = value; }
    }
}
