/*
 * Keeps the dig-mine model in DigMineModelLocator.SingleTon in step with server replies: the full
 * island list, single-island updates and gold collection. Each handler updates the model, notifies
 * listeners with a NotificationType name, and then raises a guide notification built from its
 * message id.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;

namespace Assets.Scripts.Game.Message.Handler
{
    public class DigMineHandler : GameMessage
    {
        public override void RegisterActions()
        {
            Register(802, SCDigMineInfo);
            Register(804, SCUpdateDigMineInfo);
            Register(806, SCCollectGoldSucceed);


        }

        /// <summary>
        /// Collecting sets the piggy bank to 0 locally without reading the reply; the guide event
        /// name here is "Guide_Message806".
        /// </summary>
        void SCCollectGoldSucceed(MsgBase obj)
        {
            WheelManager.Singleton.RefreshHomeGold(false);
            DigMineModelLocator.SingleTon.piggyBank = 0;
            NotificationManager.Instance.Notify(NotificationType.SCCollectGoldSucceed, obj);
            NotificationManager.Instance.Notify("Guide_Message" + 806);        
        }

        void SCUpdateDigMineInfo(MsgBase obj)
        {
            SCUpdateDigMineInfo msg = obj as SCUpdateDigMineInfo;

            WheelManager.Singleton.RefreshHomeStar(false);
            MIslandDigMine updateInfo = msg.updateDigMine;
            var currentdigMineIsLands = DigMineModelLocator.SingleTon.allDigMineInfo;
            // The loop does not stop at the first match, so every entry with the same isLandId is
            // replaced. An island that is not already in the list is not added.
            for (int i = 0; i < currentdigMineIsLands.Count; i++)
            {
                if (updateInfo.isLandId == currentdigMineIsLands[i].isLandId)
                {
                    DigMineModelLocator.SingleTon.allDigMineInfo[i] = updateInfo;
                }
            }
            DigMineModelLocator.SingleTon.piggyBank = msg.piggyBank;
            NotificationManager.Instance.Notify(NotificationType.SCUpdateDigMineInfo, obj);
            NotificationManager.Instance.Notify("Guide_Message" + 804);       

        }

        void SCDigMineInfo(MsgBase obj)
        {
            SCDigMineInfo msg = obj as SCDigMineInfo;
            int piggy = msg.piggyBank;
            DigMineModelLocator.SingleTon.allDigMineInfo = msg.allDigMineInfo;
            DigMineModelLocator.SingleTon.piggyBank = piggy; 
            NotificationManager.Instance.Notify(NotificationType.SCDigMineInfo, obj);
            NotificationManager.Instance.Notify("Guide_Message" + 802);        
        }

    }

}
