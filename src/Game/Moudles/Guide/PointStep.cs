/*
 * A tutorial step that points at a named UI element through GuideManager.ShowPoint, built either
 * from a template row or directly in code. Execute looks the element up on each try and retries
 * every 0.1 until it exists, keeping the retry timer so Clear can cancel a pending attempt. When
 * the step belongs to the guide, the end callback is the step's own End, so finishing the pointer
 * advances the guide; otherwise it is the caller's action.
 */
using System;
using System.Globalization;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;

namespace Assets.Scripts.Game.Moudles.Guide
{
    public class PointStep : TutorialStep
    {
        public string uiName;
        public string tip;
        public int pos;
        public int messageType;

        UIPointData uiInstance;
        bool hasModel;
        bool isGuide;
        float delay;
        Action onEnd;
        Timer delayTimer;

        public PointStep(NewbieStepTemplate stepTemplate = null)
        {
            stepID = stepTemplate.id;
            autoJumpTime = stepTemplate.audoEndTime;
            tutorialType = stepTemplate.guideType;
            messageType = stepTemplate.messageType;
            uiName = stepTemplate.param1;
            tip = stepTemplate.param2;
            pos = string.IsNullOrEmpty(stepTemplate.param3) ? 0 : int.Parse(stepTemplate.param3);
            // hasModel is true when param4 is empty or "0" and false for any other number, so "1"
            // gives a non-modal pointer.
            hasModel = string.IsNullOrEmpty(stepTemplate.param4) ? true : int.Parse(stepTemplate.param4) == 0 ? true : false;
            // The invariant culture makes "1.5" parse as 1.5 whatever the device locale.
            delay = string.IsNullOrEmpty(stepTemplate.param5) ? 0f : float.Parse(stepTemplate.param5, CultureInfo.InvariantCulture);
            isGuide = true;
            onEnd = End;
        }

        /// <summary>
        /// An optional pointer at a named UI outside the guide: not modal, and its end does not
        /// advance the guide.
        /// </summary>
        public PointStep(string uiName) : this(uiName, 0, null, false, false)
        {
        }

        //自行调用
        public PointStep(string uiName, int pos, string tipMsg = null, bool hasModel = true, bool isGuide = true, Action onEnd = null, int messageType = 0, float delay = 0f)
        {
            this.uiName = uiName;
            this.pos = pos;
            this.tip = tipMsg;
            this.hasModel = hasModel;
            this.isGuide = isGuide;
            this.messageType = messageType;
            this.delay = delay;
            // With isGuide set, any onEnd passed in is ignored in favour of End.
            if (isGuide)
            {
                this.onEnd = End;
            }
            else
            {
                this.onEnd = onEnd;
            }
        }

        public override void Execute()
        {
            base.Execute();

            uiInstance = UIMenuManager.Singleton.GetUI(uiName);
            if (uiInstance == null)
            {
                delayTimer = GameUtils.DelayExcute(0.1f, () =>
                {
                    Execute();
                });
                return;
            }
            GuideManager.Singleton.ShowPoint(uiInstance, pos, tip, hasModel, messageType, onEnd, isGuide, delay);
        }

        public void Clear()
        {
           
            // Only the latest retry timer is held, and it is the only one pending, since each
            // retry schedules at most one more.
            if (delayTimer != null)
            {
                DelayManager.Instance.Destroy(delayTimer);
            }
        }
    }
}
