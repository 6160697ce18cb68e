/*
 * Shows a scripted guide dialogue. OnShow reads a dialogue id and a guide flag from Data, ShowHero
 * loads one step template at a time, and ShowText puts that step's lines into the label one by
 * one. A click on the blocking background, or an optional 5-second timer, calls NextStep. NextStep
 * shows the current step's next line, or else loads the next step, or else calls Complete.
 * Complete hides the window and reports the guide flag to GuideManager.
 */
using System;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Template;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Guide
{
    public class TopGuideTalk : UIWindow
    {
        private UILabel contentLabel;
        private DialogueTemplate dialogueTemplate;
        private string contentStr = string.Empty;
        private DialogueStepTemplate stepTemplate;
        /// <summary>
        /// Index of the next entry of dialogueTemplate.steps to load, already one past the step on
        /// screen.
        /// </summary>
        private int step;
        /// <summary>
        /// Index of the next line of stepTemplate.contents to show, one past the line on screen.
        /// </summary>
        private int contentCount;
        private bool isGuide;
        private Timer closeTimer;
        private bool isAudoNext;
        private DragonAnimation npcAnimation;

        public TopGuideTalk()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();



            contentLabel = this.FindChildComponent<UILabel>("Label_Content");

            AddChildMouseClickEvent("Bg_Block", OnClickNextStep);

            npcAnimation = new DragonAnimation(FindChild("Npc").transform, "npc/npc");
        }

        protected override void OnShow()
        {
            base.OnShow();

            if (Data == null)
            {
                return;
            }
            // Data must be an object array holding a boxed int dialogue id followed by a boxed
            // bool, or these casts fail.
            object[] objects = (object[])Data;

            int id = (int)objects[0];
            isGuide = (bool)objects[1];

            dialogueTemplate = GuideManager.Singleton.GetDialogueTemplate(id);

            if (dialogueTemplate == null)
            {
                Hide();
                GuideManager.Singleton.End(isGuide);
                return;
            }

            step = 0;
            contentCount = 0;

            ShowHero();

            AudoNext();


            npcAnimation.Play("");
            
            // One above the parent's render queue, so the NPC draws after the window's own
            // widgets.
            npcAnimation.SetShaderRenderQueue(npcAnimation.ParnetRenderQueue + 1);
        }

        private void ShowHero()
        {
            stepTemplate = GuideManager.Singleton.GetDialogueStepTemplate(dialogueTemplate.steps[step]);

            // Advanced before the null check, so a missing step template is skipped instead of
            // being loaded again.
            step++;

            if (stepTemplate == null)
            {
                NextStep();
                return;
            }

            contentCount = 0;
            ShowText();
        }

        private void ShowText()
        {
            contentStr = stepTemplate.contents[contentCount];
            contentLabel.text = contentStr;
            contentCount++;
        }


        private void OnClickNextStep(object sender, EventArgs e)
        {
            NextStep();
        }


        private void NextStep()
        {
            // Example: steps [101, 102, 0], with 101 holding lines "a" and "b". A click shows "b".
            // The next click loads 102 because steps[1] is nonzero. When 102's lines run out,
            // steps[2] is 0 and the dialogue completes.
            bool hasnotherhero = step < dialogueTemplate.steps.Count && dialogueTemplate.steps[step] != 0;

            bool hasAnotherContent = stepTemplate != null && contentCount < stepTemplate.contents.Count && !string.IsNullOrEmpty(stepTemplate.contents[contentCount]);

            if (!hasnotherhero && !hasAnotherContent)
            {
                Complete();
                return;
            }
            // Restarts the countdown before the next line shows, so each line gets its own 5
            // seconds.
            AudoNext();

            if (hasAnotherContent)
            {
                ShowText();
            }
            else
            {
                ShowHero();
            }
        }

        private void AudoNext()
        {
            if (isAudoNext)
            {
                // Drops the pending timer first, so only one auto-advance is queued at a time.
                DelayManager.Instance.Destroy(closeTimer);
                closeTimer = GameUtils.DelayExcute(5, NextStep);
            }
        }

        private void Complete()
        {
            Hide();
            DelayManager.Instance.Destroy(closeTimer);
            GuideManager.Singleton.End(isGuide);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (npcAnimation != null)
            {
                npcAnimation.Clear();
            }
        }
    }
}
