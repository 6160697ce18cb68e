/*
 * Updates the current island and its buildings from server replies, and forwards star-rank replies
 * to listeners.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;

namespace Assets.Scripts.Game.Message.Handler
{


    public class IsLandHandler : GameMessage
    {
        public override void RegisterActions()
        {
            Register(402, SCIslandInfo);
            Register(406, SCUpdateBuilding);
            Register(408, OnSCStarRank);
           
        }
        void OnSCStarRank(MsgBase obj)
        {
            NotificationManager.Instance.Notify("ONSCSTARRANK", obj);
        }

        void SCIslandInfo(MsgBase obj)
        {
            SCIslandInfo msg = obj as SCIslandInfo;

            // A reply with isNewIsland equal to 1 only notifies SCNEW_ISLANDINFO and leaves
            // CurrentIsland and listBuilding untouched; any other value stores the island and its
            // buildings.
            if (msg.isNewIsland == 1)
            {
                NotificationManager.Instance.Notify(NotificationType.SCNEW_ISLANDINFO, obj);
            }
            else
            {
                IsLandManager.Singleton.CurrentIsland = msg.island;
                PlayerModelLocator.Instance.listBuilding = msg.island.buildings;

                NotificationManager.Instance.Notify(NotificationType.SCISLANDINFO, obj);
            }
            // Both branches reach this point. The key is built from the island id, e.g. id 3 gives
            // "island_3". SendAdjustEvent runs only for a non-empty token, and mapId is set last.
            string token = Manager.IsLandManager.Singleton.GetAdjustToken("island_" + msg.island.id);
            if (token != string.Empty)
            {
                PlatformManager.Instance.SendAdjustEvent(token);
            }

            PlayerModelLocator.Instance.SetValue("mapId", msg.island.id);
        }

        void SCUpdateBuilding(MsgBase obj)
        {
            SCUpdateBuilding msg = obj as SCUpdateBuilding;
            PlayerModelLocator.Instance.UpdateBuidling(msg.building);
            // The home star display is refreshed only when reason is 0, but the building itself is
            // updated for every reason.
            if (msg.reason == 0)
            {
                WheelManager.Singleton.RefreshHomeStar(false);
            }
            NotificationManager.Instance.Notify(NotificationType.SCUPDATEBUILDING, obj);
            NotificationManager.Instance.Notify("Guide_Message" + 406);        
        }
    }
}
