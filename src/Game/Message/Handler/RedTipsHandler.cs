/*
 * Maintains the red-tip list on RedTipsModelLocator. The full message replaces the whole list, and
 * the update message replaces the entries of one type in it. Both broadcast afterwards under their
 * message names.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Message.ModelLocator;

namespace Assets.Scripts.Game.Message.Handler
{
    internal class RedTipsHandler : GameMessage
    {
        public RedTipsHandler()
            : base()
        {
        }

        public override void RegisterActions()
        {
            Register((short) MsgType.SCRedTips, SCRedTips);
            Register((short) MsgType.SCUpdateRedTips, SCUpdateRedTips);
        }

        private void SCUpdateRedTips(MsgBase obj)
        {
            SCUpdateRedTips scUpdateRedTips = obj as SCUpdateRedTips;
            MRedTipsInfo scUpdateRedTipsInfo = scUpdateRedTips.mRedTipInfos;
            int count = 0;
            // The loop walks an array copy so that writing into the live list by index does not
            // disturb the enumeration. There is no break, so every entry with the matching type is
            // replaced, and a type not yet in the list is not added.
            foreach (MRedTipsInfo redTipsInfo in RedTipsModelLocator.Instance.mRedTipInfos.ToArray())
            {
                if (redTipsInfo.type == scUpdateRedTipsInfo.type)
                {
                    RedTipsModelLocator.Instance.mRedTipInfos[count] = scUpdateRedTipsInfo;
                }
                count++;
            }
            NotificationManager.Instance.Notify("SCUpdateRedTips", obj);
        }

        private void SCRedTips(MsgBase obj)
        {
            SCRedTips scRedTips = obj as SCRedTips;
            var redTipInfoList = scRedTips.mRedTipInfos;
            // Logs a fixed legend line and then one type:times pair per entry before the list is
            // stored.
            GameLogger.Log("1建设2地图3免费能量4邀请好友5消息6设置7登陆奖励8邀请好友奖励9幸运转盘10炮王争霸11充值返利12限时抢购");
            foreach (MRedTipsInfo redTipsInfo in redTipInfoList)
            {
                GameLogger.Log(redTipsInfo.type + ":" + redTipsInfo.times);
            }

            RedTipsModelLocator.Instance.mRedTipInfos = redTipInfoList;
            NotificationManager.Instance.Notify("SCRedTips", obj);
        }
    }
}
