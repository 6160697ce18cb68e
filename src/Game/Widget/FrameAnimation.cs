using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// Flip-book animation on the UISprite of its object: the frames are the atlas sprites whose
    /// names start with namePrefix (by default the sprite's own name without its trailing
    /// number), in name order. style Once stops on the last frame and calls OnComplete, Loop
    /// starts over, PingPong runs back and forth. With snap each frame takes its own pixel size.
    /// </summary>
    public class FrameAnimation : MonoBehaviour
    {
        public int framesPerSecond = 20;
        public string namePrefix = string.Empty;
        public UITweener.Style style = UITweener.Style.Once;
        public bool snap = true;

        /// <summary>Runs when a Once play reaches its last frame.</summary>
        public Action OnComplete;

        private UISprite mSprite;
        private UIAtlas mAtlas;
        private readonly List<string> mFrames = new List<string>();
        private int mIndex;
        private int mDirection = 1;
        private float mElapsed;
        private bool mIsPlaying;

        public bool isPlaying
        {
            get { return mIsPlaying; }
        }

        /// <summary>Goes back to the first frame (and forward direction) without playing.</summary>
        public void ResetToBeginning()
        {
            mIndex = 0;
            mDirection = 1;
            mElapsed = 0f;
            RebuildFrames();
            ShowFrame();
        }

        /// <summary>Plays from the current frame.</summary>
        public void Play()
        {
            mIsPlaying = true;
            mElapsed = 0f;
            RebuildFrames();
            ShowFrame();
        }

        public void Pause()
        {
            mIsPlaying = false;
        }

        private void Update()
        {
            if (!mIsPlaying)
            {
                return;
            }
            if (mSprite != null && mSprite.atlas != mAtlas)
            {
                RebuildFrames();
            }
            // No frames (missing art): a single play is over at once.
            if (mFrames.Count == 0 || framesPerSecond <= 0)
            {
                if (style == UITweener.Style.Once)
                {
                    Finish();
                }
                return;
            }
            mElapsed += Time.deltaTime;
            float frameTime = 1f / framesPerSecond;
            while (mIsPlaying && mElapsed >= frameTime)
            {
                mElapsed -= frameTime;
                Step();
            }
        }

        private void Step()
        {
            int last = mFrames.Count - 1;
            int next = mIndex + mDirection;
            if (next > last || next < 0)
            {
                switch (style)
                {
                    case UITweener.Style.Loop:
                        next = 0;
                        break;
                    case UITweener.Style.PingPong:
                        mDirection = -mDirection;
                        next = last == 0 ? 0 : mIndex + mDirection;
                        break;
                    default:
                        Finish();
                        return;
                }
            }
            mIndex = next;
            ShowFrame();
        }

        private void Finish()
        {
            mIsPlaying = false;
            if (OnComplete != null)
            {
                OnComplete();
            }
        }

        private void ShowFrame()
        {
            if (mSprite == null || mFrames.Count == 0)
            {
                return;
            }
            mIndex = Mathf.Clamp(mIndex, 0, mFrames.Count - 1);
            mSprite.spriteName = mFrames[mIndex];
            if (snap)
            {
                mSprite.MakePixelPerfect();
            }
        }

        /// <summary>Reads the frame names from the sprite's current atlas.</summary>
        private void RebuildFrames()
        {
            if (mSprite == null)
            {
                mSprite = GetComponent<UISprite>();
            }
            mFrames.Clear();
            mAtlas = mSprite != null ? mSprite.atlas : null;
            if (mAtlas == null)
            {
                return;
            }
            string prefix = namePrefix;
            if (string.IsNullOrEmpty(prefix))
            {
                prefix = (mSprite.spriteName ?? string.Empty).TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
            }
            List<UISpriteData> sprites = mAtlas.spriteList;
            for (int i = 0; i < sprites.Count; i++)
            {
                if (sprites[i].name.StartsWith(prefix, StringComparison.Ordinal))
                {
                    mFrames.Add(sprites[i].name);
                }
            }
            mFrames.Sort(StringComparer.Ordinal);
        }
    }
}
