/*
 * A tutorial step that shows a talk dialog through the guide manager and ends when the dialog
 * calls back End. Template param1 is the talk id, param2 an optional start delay and param3 an
 * optional window id. Empty values mean 0, which skips the delay or the window check.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Template;

namespace Assets.Scripts.Game.Moudles.Guide
{
    public class TalkStep : TutorialStep
    {
        int talkID;
        //开始延迟
        int delay;
        int needWindowId;

        public TalkStep(NewbieStepTemplate newbieStepTemplate = null)
        {
            stepID = newbieStepTemplate.id;
            autoJumpTime = newbieStepTemplate.audoEndTime;
            tutorialType = newbieStepTemplate.guideType;
            talkID = int.Parse(newbieStepTemplate.param1);
            delay = string.IsNullOrEmpty(newbieStepTemplate.param2) ? 0 : int.Parse(newbieStepTemplate.param2);
            needWindowId = string.IsNullOrEmpty(newbieStepTemplate.param3) ? 0 : int.Parse(newbieStepTemplate.param3);
        }

        public override void Execute()
        {
            base.Execute();
            if (delay != 0)
            {
                // The integer delay is passed to DelayExcute as-is.
                GameUtils.DelayExcute(delay, () =>
                {
                    Run();
                });
            }
            else
            {
                Run();
            }
         
        }

        void Run()
        {
            // With a window id set, the talk waits until that window is current, re-checking every
            // 1. With needWindowId 5, for example, it keeps polling while another window is in
            // front.
            if (needWindowId != 0)
            {
                if (WindowManager.CurrentWindow == needWindowId)
                {
                    GuideManager.Singleton.ShowTalk(talkID, End, true);
                }
                else
                {
                    GameUtils.DelayExcute(1f, () =>
                    {
                        Run();
                    });
                    return;
                }
            }
            else
            {
                GuideManager.Singleton.ShowTalk(talkID, End, true);
            }
        }
 
    }
}
