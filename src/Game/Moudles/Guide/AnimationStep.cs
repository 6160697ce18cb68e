/*
 * A tutorial step that waits for a named menu animation, finishes it after the animation's delay,
 * and ends the step once delay plus play time have passed. If the animation is not registered yet,
 * Execute retries every 0.02 until it is. For example, delay 1 and time 2 end the animation at 1
 * and the step at 3.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Template;

namespace Assets.Scripts.Game.Moudles.Guide
{
    class AnimationStep : TutorialStep
    {
        string animationName;

        public AnimationStep(NewbieStepTemplate stepTemplate = null)
        {
            stepID = stepTemplate.id;
            autoJumpTime = stepTemplate.audoEndTime;
            tutorialType = stepTemplate.guideType;
            this.animationName = stepTemplate.param1;
        }

        public override void Execute()
        {
            base.Execute();
            AnimationData data = UIMenuManager.Singleton.GetAnimation(animationName);
            if (data == null)
            {
                GameUtils.DelayExcute(0.02f, () =>
                {
                    Execute();
                });
                return;
            }

         
            float beginTime = data.delay;
            GameUtils.DelayExcute(beginTime, () =>
            {
                data.End();
               
            });
            GameUtils.DelayExcute(beginTime + data.time, () =>
            {
                End();
            });

        }
    }
}
