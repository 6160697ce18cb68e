/*
 * A tutorial step driven by two integer template parameters. Type 1 waits for the scene with the
 * given window id, polling every 0.1 until it exists, then ends that scene and the step. Any other
 * type ends the step at once.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Template;

namespace Assets.Scripts.Game.Moudles.Guide
{
    class JumpStep : TutorialStep
    {
        int type;
        int windowId;

        public JumpStep(NewbieStepTemplate stepTemplate = null)
        {
            stepID = stepTemplate.id;
            autoJumpTime = stepTemplate.audoEndTime;
            tutorialType = stepTemplate.guideType;
            // Both parameters must parse as integers; int.Parse throws on empty or non-numeric
            // text.
            this.type = int.Parse(stepTemplate.param1);
            this.windowId = int.Parse(stepTemplate.param2);
        }

        public override void Execute()
        {
            base.Execute();
            if (type == 1)
            {
                SceneData data = UIMenuManager.Singleton.GetScene(windowId);
                if (data == null)
                {
                    GameUtils.DelayExcute(0.1f, () =>
                    {
                        Execute();
                    });
                    return;
                }
                data.End();
                End();
            }
            else
            {
                End();
            }
        }
    }
}
