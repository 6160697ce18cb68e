/*
 * Guide step that waits for a named verify UI, starts it, and finishes when the matching guide
 * message arrives.
 */
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Template;
using System;
using Assets.Scripts.Core.Manager;

public class VerifyStep : Assets.Scripts.Game.Moudles.Guide.TutorialStep
{
    public String uiName;
    public int messageType;

    private VerifyData uiInstance;

    public VerifyStep(NewbieStepTemplate stepTemplate = null)
    {
        this.stepID = stepTemplate.id;
        this.autoJumpTime = stepTemplate.audoEndTime;
        this.tutorialType = stepTemplate.guideType;
        this.messageType = stepTemplate.messageType;
        this.uiName = stepTemplate.param1;
    }
    public override void Execute()
    {
        base.Execute();
        uiInstance = UIMenuManager.Singleton.GetVerfiy(uiName);
        // Polls every 0.02 seconds until UIMenuManager returns data for uiName.
        if (uiInstance == null)
        {
            GameUtils.DelayExcute(0.02f, () =>
            {
                Execute();
            });
        }
        else
        {
            if (uiInstance.Start != null)
            {
                uiInstance.Start();
            }
            // The event name joins the prefix and messageType, e.g. messageType 3 listens on
            // "Guide_Message3".
            NotificationManager.Instance.Subscribe("Guide_Message" + messageType, Finish);
        }
        
    }
    private void Finish(MessageObject eb = null)
    {
        NotificationManager.Instance.UnSubscribe("Guide_Message" + messageType, Finish);
        // When the UI has an End hook, it receives the base End as a callback and decides when the
        // guide moves on; otherwise the step ends at once.
        if (uiInstance.End != null)
        {
            uiInstance.End(End);
        }
        else
        {
            End();
        }
    }
}
