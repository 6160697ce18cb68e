/*
 * Drives the uvRect of a UITexture on the same object: Start copies its current rect with x set to
 * zero, or stays inactive if there is no texture. Each play-mode Update moves x or y by speed
 * times real delta time and writes the rect back, and the public methods only flip or reset that
 * progress.
 */
using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// Scrolls a UITexture's UV rect each frame; Once stops when the rect's far edge reaches
    /// 1.
    /// </summary>
    class TextureUVAnimation : MonoBehaviour
    {
        /// <summary>
        /// 播放样式，支持循环和单次
        /// </summary>
        public UITweener.Style style;

        /// <summary>
        /// 若style为单次播放，播放完成时触发
        /// </summary>
        public System.Action OnComplete;

        UITexture texture;
        Rect rect;

        /// <summary>
        /// 是否x方向UV变化，设为false时y方向UV变化
        /// </summary>
        public bool uvX = true;

        /// <summary>
        /// UV变化速度
        /// </summary>
        public float speed = 1f;

        protected bool mActive = true;

        void Start()
        {
            texture = GetComponent<UITexture>();

            if (texture != null && texture.mainTexture != null)
            {
                rect = texture.uvRect;
                rect.x = 0f;
                // mActive starts false if the component is disabled at Start, so enabling it later
                // does not scroll until Play or ResetToBeginning is called.
                mActive = enabled;
            }
            else
            {
                mActive = false;
            }
        }

        void Update()
        {
            if (mActive && Application.isPlaying)
            {
                if (uvX)
                {
                    // RealTime is NGUI's unscaled clock, so the scroll keeps going when
                    // Time.timeScale is zero.
                    rect.x += speed * RealTime.deltaTime;

                    // With width 0.25 and speed 0.5, Once stops when x reaches 0.75, about 1.5 s
                    // in; any other style keeps increasing x.
                    if (style == UITweener.Style.Once && rect.x >= (1f - rect.width))
                    {
                        if (OnComplete != null)
                        {
                            OnComplete();
                        }

                        mActive = false;
                    }
                }
                else
                {
                    rect.y += speed * RealTime.deltaTime;

                    if (style == UITweener.Style.Once && rect.y >= (1f - rect.height))
                    {
                        if (OnComplete != null)
                        {
                            OnComplete();
                        }

                        mActive = false;
                    }
                }

                // The rect is still written on the frame that stops, so the final offset stays on
                // screen.
                texture.uvRect = rect;
            }
        }

        /// <summary>
        /// 开始或继续UV变化
        /// </summary>
        public void Play()
        {
            mActive = true;
        }

        /// <summary>
        /// 暂停UV变化
        /// </summary>
        public void Pause()
        {
            mActive = false;
        }

        /// <summary>
        /// UV重置到初始状态，并开始变化
        /// </summary>
        public void ResetToBeginning()
        {
            // Restarts only the x offset at 0; y keeps its current value.
            rect.x = 0;
            mActive = true;
        }
    }
}
