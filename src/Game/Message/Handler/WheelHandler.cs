/*
 * Handles wheel server messages. Info, wheel attack and steal messages are first written to
 * WheelModelLocator. Bonus, attack and steal outcomes make WheelManager refresh the home gold or
 * shield. Every message is then broadcast under its own name. Wheel attack results also rebuild
 * the enemy list so that the attacked character comes first.
 */
using System; 
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Manager;

using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Message.ModelLocator;

namespace Assets.Scripts.Game.Message.Handler
{
    internal class WheelHandler : GameMessage
    {
        public WheelHandler()
            : base()
        {
        }

        public override void RegisterActions()
        {
            Register((short) MsgType.SCStartWheelFailed, SCStartWheelFailed);
            Register((short) MsgType.SCWheelResultBonus, SCWheelResultBonus);
            Register((short) MsgType.SCWheelResultAttack, SCWheelResultAttack);
            Register((short) MsgType.SCWheelResultSteal, SCWheelResultSteal);
            Register((short) MsgType.SCAttackResult, SCAttackResult);
            Register((short) MsgType.SCStealResult, SCStealResult);
            Register((short) MsgType.SCWheelInfo, SCWheelInfo);
            Register((short) MsgType.SCCharInfo, SCCharInfo);
            Register((short) MsgType.SCWheelFriendList, SCWheelFriendList);
           
        }

        private void SCCharInfo(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCCharInfo", obj);
            NotificationManager.Instance.Notify("Guide_Message" + ((ushort) MsgType.SCCharInfo));
        }

        private void SCWheelInfo(MsgBase obj)
        {
            SCWheelInfo scWheelInfo =(obj)  as SCWheelInfo;

            // The wheel's character info is stored before the broadcast so listeners can read it
            // from the model.
            WheelModelLocator.Instance.wheelSimpleInfo = scWheelInfo.charInfo;
            NotificationManager.Instance.Notify("SCWheelInfo", obj);
        }

        private void SCStartWheelFailed(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCStartWheelFailed", obj);
        }

        private void SCWheelResultBonus(MsgBase obj)
        {
            SCWheelResultBonus scWheelResultBonus =(obj)as SCWheelResultBonus;

            // Only event types 1 and 2 trigger a refresh. Any other event type is just broadcast.
            switch (scWheelResultBonus.eventType)
            {
                case 1:
                    // Bonus type 5 refreshes the shield unless the message says it is already
                    // full. Types 1 and 2 refresh gold, and other types refresh nothing.
                    if (scWheelResultBonus.bonusType == 5)
                    {
                        if (!scWheelResultBonus.isShieldFull)
                        {
                            WheelManager.Singleton.RefreshHomeShield(false);
                        }
                    }
                    else if (scWheelResultBonus.bonusType == 2 ||
                       scWheelResultBonus.bonusType == 1)
                    {
                        WheelManager.Singleton.RefreshHomeGold(false);
                    }
                    break;
                case 2:
                    WheelManager.Singleton.RefreshHomeGold(false);
                    break;
            }
            NotificationManager.Instance.Notify("SCWheelResultBonus", obj);
        }

        private void SCWheelResultAttack(MsgBase obj)
        {
            SCWheelResultAttack attackInfos = (obj) as SCWheelResultAttack;
            WheelModelLocator.Instance.attackEventCharInfo = attackInfos.charInfo;
            MWheelCharInfo attackInfo = attackInfos.charInfo;
            MWheelSimpleInfo wheelCharInfo = attackInfo.simpleInfo;
            // Builds an enemy entry for the attacked character from its id and simple info. Fields
            // not listed, such as attackTimes, keep their defaults.
            MEnemyInfo newEnemyInfo = new MEnemyInfo
            {
                enemyId = attackInfo.id,
                name = wheelCharInfo.name,
                star = wheelCharInfo.star,
                icon = wheelCharInfo.icon,
                flag = wheelCharInfo.flag,
                isWanted = wheelCharInfo.isCanGetWantedBonus,
                channelUserId = wheelCharInfo.channelUserId
            };
            // Removes the first entry with the same id. The break is required, because removing
            // from a List inside foreach makes the next step of the enumeration throw.
            foreach (MEnemyInfo enemyInfo in attackInfos.enemyList)
            {
                if (enemyInfo.enemyId == newEnemyInfo.enemyId)
                {
                    attackInfos.enemyList.Remove(enemyInfo);
                    break;
                }
            }
            // Sorts the remaining entries by attackTimes, highest first, by comparing right to
            // left.
            attackInfos.enemyList.Sort((MEnemyInfo left, MEnemyInfo right) =>
            {
                return right.attackTimes.CompareTo(left.attackTimes);
            }) ;
            // The attacked character goes to the front after sorting. For example, entries A(3),
            // B(5), C(1) with A attacked become B, C after removal and sorting, and then A, B, C.
            attackInfos.enemyList.Insert(0, newEnemyInfo);
            // The model holds the message's own list object, not a copy.
            WheelModelLocator.Instance.attackMEnemyInfos = attackInfos.enemyList;
            NotificationManager.Instance.Notify("SCWheelResultAttack", obj);
        }

        private void SCWheelResultSteal(MsgBase obj)
        {
            SCWheelSteal steal = (obj) as SCWheelSteal;
            // The steal event characters and target index are stored before the broadcast so
            // listeners can read them from the model.
            WheelModelLocator.Instance.stealEventCharInfos = steal.eventCharInfo;
            WheelModelLocator.Instance.stealTargetIndex = steal.richIndex;
            NotificationManager.Instance.Notify("SCWheelResultSteal", obj);
        }

        private void SCAttackResult(MsgBase obj)
        {
            // Gold is refreshed before listeners hear of the result.
            WheelManager.Singleton.RefreshHomeGold(false);
            NotificationManager.Instance.Notify("SCAttackResult", obj);
            NotificationManager.Instance.Notify("Guide_Message" + ((ushort) MsgType.SCAttackResult));
        }
        private void SCWheelFriendList(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCWheelFriendList", obj);
        }
        

        private void SCStealResult(MsgBase obj)
        {
            WheelManager.Singleton.RefreshHomeGold(false);
            NotificationManager.Instance.Notify("SCStealResult", obj);
        }
    }
}
