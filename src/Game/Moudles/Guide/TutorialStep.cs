/*
 * Base class of newbie-guide steps. Create builds a subclass from a template's guideType, Execute
 * starts the step, and End disposes it and asks GuideManager to run the next step.
 */
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Core.Manager;

namespace Assets.Scripts.Game.Moudles.Guide
{
    public class TutorialStep
    {

        public int stepID;
        public float autoJumpTime;
        public int tutorialType;
        public bool hasModal;

        public TutorialStep()
        {
            
        }

        public virtual void Dispose()
        {
            
        }
        protected virtual void End()
        {
            Dispose();
            GuideManager.Singleton.RunNextStep();
        }

        public virtual void Execute()
        {
            // A nonzero autoJumpTime ends the step by itself after that many seconds, whatever the
            // subclass is doing.
            if (autoJumpTime != 0)
            {
                GameUtils.DelayExcute(autoJumpTime, () =>
                {
                    End();
                });
            }
        }

        public static TutorialStep Create(NewbieStepTemplate stepTemplate)
        {
            switch (stepTemplate.guideType)
            {
                case 1: return new PointStep(stepTemplate);
                case 2: return new TalkStep(stepTemplate);
                case 3: return new JumpStep(stepTemplate);
                case 4: return new AnimationStep(stepTemplate);
                case 5: return new VerifyStep(stepTemplate);
            }
            // A guideType other than 1 to 5 gives no step.
            return null;
        }
    }
}
