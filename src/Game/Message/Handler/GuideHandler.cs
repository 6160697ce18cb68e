/*
 * Copies newbie-guide progress from the server into GuideModelLocator.Singleton and handles the
 * reply to the guide's energy claim.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Utils;

namespace Assets.Scripts.Game.Message.Handler
{
    class GuideHandler : GameMessage
    {
        public override void RegisterActions()
        {
            Register(1902, SCNewbieCurStep);
            Register(1906, SCNewbieReceiveEnergy);
        }

        void SCNewbieCurStep(MsgBase obj)
        {
            SCNewbieCurStep msg = obj as SCNewbieCurStep;
            GuideModelLocator.Singleton.currentGuideId = msg.curId;
            GuideModelLocator.Singleton.currentSteepId = msg.curStep;
            GuideModelLocator.Singleton.hasFinishedList = msg.hasFinishedList;
            GuideModelLocator.Singleton.wheelRotateCount = msg.hasDrawedTimesInGuide;
            GuideModelLocator.Singleton.isReceivedEnergy = msg.isReceivedEnergy;
            // The guide reply supplies a map id only while the player model still holds 0; a
            // nonzero map id that is already set is kept.
            if (PlayerModelLocator.Instance.mapId == 0)
            {
                PlayerModelLocator.Instance.SetValue("mapId", msg.islandId);
            }
            NotificationManager.Instance.Notify("_SCNewbieCurStep", obj);
        }

        void SCNewbieReceiveEnergy(MsgBase obj)
        {
            SCNewbieReceiveEnergy msg = obj as SCNewbieReceiveEnergy;
            // A failed claim changes nothing and raises no notification. On success the flag is
            // set, and the energy and money bonuses are passed as two separate arguments.
            if (msg.result)
            {
                GuideModelLocator.Singleton.isReceivedEnergy = true;
                NotificationManager.Instance.Notify("PlayEnergyAndGoldEffect", msg.energyBonus, msg.moneyBonus);
            }
        }
    }
}
