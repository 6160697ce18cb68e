/*
 * Plays every UITweener on a view's root over and over, changing direction each cycle.
 * OnInitComponents collects the tweeners and sets the cycle length to the first tweener's duration
 * plus intervalTime. Play starts the tweens and schedules a delayed call; that call resets them
 * and, while looping, plays again the other way. Stop cancels the pending call, resets the tweens
 * and hides the view.
 */
using UnityEngine;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Core.Manager;

namespace Assets.Scripts.Game.Widget
{
    public class UITweenLooper : UIView
    {
        private UITweener[] tweeners;
        private float showTime;
        private float oneShowTime;
        private bool isLooping;
        private  Timer timer;
        float intervalTime = 7f;
        private bool isForward;//认为播放的方向顺序
        public UITweenLooper(GameObject root)
        {
            ViewRoot = root;
        }

        public void SetIntervalTime(float interval)
        {
            intervalTime = interval;
            // Uses showTime from OnInitComponents, so before that runs the cycle equals the
            // interval alone.
            oneShowTime = showTime + intervalTime;
        }

        public void Play(bool isForward = true)
        {
            //第一次播放的话，打开下节点
            if(!isLooping)
            {
                IsActive = true;
            }
            isLooping = true;
            this.isForward = isForward;
            PlayTweens(isForward);
            // With duration 1 and interval 7 the direction flips every 8 seconds; the lambda
            // captures the parameter isForward, not the field.
            timer = GameUtils.DelayExcute(oneShowTime, () =>
            {
                ResetTweens();
                // Checked when the delay fires, so a Stop in between ends the loop.
                if (isLooping)
                {
                    Play(!isForward);
                }
            });
        }

        public void Stop()
        {
            isLooping = false;
          if(timer!=null)
          {
            DelayManager.Instance.Destroy(timer);
            timer.Stop();
          }
            ResetTweens();
            Hide();
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            tweeners = ViewRoot.GetComponents<UITweener>();

            if (tweeners.Length > 0)
            {
                showTime = tweeners[0].duration;
            }
            oneShowTime = showTime + intervalTime;
        }

        private void ResetTweens()
        {

            if (tweeners != null)
            {
                for (int i = 0, imax = tweeners.Length; i < imax; ++i)
                {
                    UITweener tween = tweeners[i];

                    // Unity's bool conversion skips destroyed tweener components.
                    if (tween)
                    {
                        tween.ResetToBeginning();
                    }
                }
            }
        }

        private void PlayTweens(bool forward)
        {
            if (tweeners != null)
            {
                for (int i = 0, imax = tweeners.Length; i < imax; ++i)
                {
                    UITweener tween = tweeners[i];

                    if (tween)
                    {
                        tween.Play(forward);
                    }
                }
            }
        }
    }
}
