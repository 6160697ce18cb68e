/*
 * Modal lock window. A click handler on Bg_Block that does nothing takes the clicks, and an
 * optional wait in seconds passed as Data hides the window automatically.
 */
using System;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using UnityEngine;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Guide
{
    internal class TopStageLock : UIWindow
    {
        private float waitTime;
        
        public TopStageLock()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();


            AddChildMouseClickEvent("Bg_Block", (object o, EventArgs e) =>
            {
                return;
            });
        }

        private Timer timer;

        protected override void OnShow()
        {
            base.OnShow();
            
            if (Data == null)
            {
                waitTime = 0;
            }
            else
            {
                // Data must be a boxed float; a boxed int or double fails this unboxing cast.
                waitTime = (float)Data;
            }


            // Cancels the countdown from an earlier show, so a reshown lock is not hidden by the
            // old timer.
            if (timer!= null)
            {
                DelayManager.Instance.Destroy(timer);
            }

            // A wait of zero or less keeps the lock up until Hide is called elsewhere.
            if (waitTime > 0)
            {
                timer = GameUtils.DelayExcute(waitTime, Hide);
            }
        }


        protected override void OnHide()
        {
            base.OnHide();

            if (timer != null)
            {
                DelayManager.Instance.Destroy(timer);
            }

        }

    }
}
