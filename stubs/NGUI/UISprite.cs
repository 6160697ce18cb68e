// Part of the replacement for the NGUI widget kit: a sprite widget (atlas and sprite name, no renderer).
/// <summary>A widget showing one sprite of an atlas, chosen by name.</summary>
public class UISprite : UIBasicSprite
{
    private UIAtlas mAtlas;
    private string mSpriteName;

    /// <summary>Atlas the sprite is drawn from.</summary>
    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    /// <summary>Name of the sprite shown.</summary>
    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    /// <summary>Rounds position and scale and, for a simple or filled sprite the atlas knows, takes the sprite's own size.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if ((object)mAtlas == null || !mAtlas || (mType != Type.Simple && mType != Type.Filled))
        {
            return;
        }
        UISpriteData sp = mAtlas.GetSprite(mSpriteName);
        if (sp != null && sp.width > 0 && sp.height > 0)
        {
            width = sp.width;
            height = sp.height;
        }
    }
}
