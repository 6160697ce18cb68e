// Part of the replacement for the NGUI widget kit: a sprite atlas (its sprite list, no texture).
using System.Collections.Generic;
using UnityEngine;

/// <summary>A named set of sprites that sprites draw from; only the list of entries is kept.</summary>
public class UIAtlas : MonoBehaviour
{
    private List<UISpriteData> mSprites = new List<UISpriteData>();

    /// <summary>The sprite entries.</summary>
    public List<UISpriteData> spriteList
    {
        get { return mSprites; }
        set { mSprites = value ?? new List<UISpriteData>(); }
    }

    /// <summary>The entry of that name, or null.</summary>
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        for (int i = 0; i < mSprites.Count; ++i)
        {
            if (mSprites[i] != null && mSprites[i].name == name)
            {
                return mSprites[i];
            }
        }
        return null;
    }
}
