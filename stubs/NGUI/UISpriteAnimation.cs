// Part of the replacement for the NGUI widget kit: flip-book animation over an atlas's sprites.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Steps the object's sprite through its atlas's sprites whose names start with the prefix (all of
/// them by default), in name order, 30 a second, in a loop.
/// </summary>
public class UISpriteAnimation : MonoBehaviour
{
    protected int mFPS = 30;
    protected string mPrefix = string.Empty;
    protected bool mLoop = true;
    protected bool mSnap = true;

    protected UISprite mSprite;
    protected float mDelta = 0f;
    protected int mIndex = 0;
    protected bool mActive = true;
    protected List<string> mSpriteNames = new List<string>();

    protected virtual void Start()
    {
        RebuildSpriteList();
    }

    protected virtual void Update()
    {
        if (!mActive || mSpriteNames.Count <= 1 || mFPS <= 0 || mSprite == null)
        {
            return;
        }
        mDelta += RealTime.deltaTime;
        float rate = 1f / mFPS;
        while (rate < mDelta)
        {
            mDelta -= rate;
            if (++mIndex >= mSpriteNames.Count)
            {
                mIndex = 0;
                mActive = mLoop;
            }
            if (mActive)
            {
                ShowFrame();
            }
        }
    }

    private void ShowFrame()
    {
        mSprite.spriteName = mSpriteNames[mIndex];
        if (mSnap)
        {
            mSprite.MakePixelPerfect();
        }
    }

    /// <summary>Collects the frame names from the sprite's atlas.</summary>
    private void RebuildSpriteList()
    {
        if (mSprite == null)
        {
            mSprite = GetComponent<UISprite>();
        }
        mSpriteNames.Clear();
        if (mSprite != null && mSprite.atlas != null)
        {
            List<UISpriteData> sprites = mSprite.atlas.spriteList;
            for (int i = 0; i < sprites.Count; ++i)
            {
                UISpriteData sp = sprites[i];
                if (sp != null && (string.IsNullOrEmpty(mPrefix) || sp.name.StartsWith(mPrefix)))
                {
                    mSpriteNames.Add(sp.name);
                }
            }
            mSpriteNames.Sort(string.CompareOrdinal);
        }
    }

    /// <summary>Resumes advancing frames.</summary>
    public void Play()
    {
        mActive = true;
    }

    /// <summary>Stops advancing frames.</summary>
    public void Pause()
    {
        mActive = false;
    }

    /// <summary>Shows the first frame and plays from there.</summary>
    public void ResetToBeginning()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0f;
        if (mSprite == null)
        {
            RebuildSpriteList();
        }
        if (mSprite != null && mSpriteNames.Count > 0)
        {
            ShowFrame();
        }
    }
}
