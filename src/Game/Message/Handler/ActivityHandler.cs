/*
 * Routes activity-related server replies to listeners, and stores some of them in
 * ActivityModelLocator.Singleton first. RegisterActions pairs each message id with its handler.
 * Each handler that gets past its null check ends by raising a notification named after the
 * message, so listeners read model state that has already been updated. The treasure-hunt handlers
 * work as a group: SCTreasureHunt installs the activated-fragment list and the fragment stock
 * list, and the use, unload, give and bonus replies then edit those same lists in place. The
 * remaining handlers only forward the message.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using System.Collections.Generic;

namespace Assets.Scripts.Game.Message.Handler
{
    class ActivityHandler : GameMessage
    {
        public override void RegisterActions()
        {
            Register(1702, SCAllActivity);
            Register(1704, SCActivityAttackTimes);
            Register(1706, SCReceivePrizeAttackTimes);
            Register(1707, SCLuckWheelInfo);
            Register(1709, SCLuckWheelDraw);

            Register(1802, SCLoginBonus);
            Register(1804, SCReceiveBonus);

            Register(1710, SCActivityInvite);
            Register(1712, SCInviteReceiveBonus);

            Register(1713, SCLimitTimeDiscount);

            Register(1714, SCRechargeRebate);
            Register(1716, SCRechargeRebateBonus);

            Register(1717, SCTreasureHunt);
            Register(1719, SCUseFragment);
            Register(1721, SCUnloadFragment);
            Register(1723, SCGiveFragment);
            Register(1725, SCActivateFragmeng);
            Register(1727, SCTreasureFragBonus);

            Register(1730, SCActivityFriendInfo);
            Register(1728, SCGetTreasureFragment);
        }

        /// <summary>
        /// Replaces the stored fragment info list with the one in the reply, then passes the typed
        /// message, which is the same object as obj, to listeners.
        /// </summary>
        void SCGetTreasureFragment(MsgBase obj)
        {
            if (obj == null)
                return;

            SCGetTreasureFragment msg = obj as SCGetTreasureFragment;
            ActivityModelLocator.Singleton.GeTreasureHuntFragmentInfos = msg.mTreasureHuntFragmentInfos;

            NotificationManager.Instance.Notify("SCGetTreasureFragment", msg);
        }

        void SCActivityFriendInfo(MsgBase obj)
        {
            if (obj == null)
                return;

            SCActivityFriendInfo msg = obj as SCActivityFriendInfo;
            ActivityModelLocator.Singleton.MPuzzleMFriendInfos = msg.friendInfos;
            NotificationManager.Instance.Notify("SCActivityFriendInfo", obj);
        }

        void SCTreasureFragBonus(MsgBase obj)
        {
            if (obj == null)
                return;

            SCTreasureFragBonus msg = obj as SCTreasureFragBonus;
            // Only a successful claim empties the activated-fragment list; on failure the list is
            // left as it was.
            if (msg.result)
            {
                ActivityModelLocator.Singleton.HasActivatedFragmentIds.Clear();
            }
            NotificationManager.Instance.Notify("SCTreasureFragBonus", obj);
        }

        void SCActivateFragmeng(MsgBase obj)
        {
            if (obj == null)
                return;

            SCActivateFragmeng msg = obj as SCActivateFragmeng;
            List<MTreasureHuntMessageInfo> info = msg.mTreasureHuntMessageInfos;
            ActivityModelLocator.Singleton.MTreasureHuntMessageInfos = info;
            NotificationManager.Instance.Notify("SCActivateFragmeng", obj);
        }

        /// <summary>
        /// On success the stock count of the given fragment drops by one, e.g. hasNumbers 2 becomes
        /// 1. On failure nothing changes, but listeners are still notified.
        /// </summary>
        void SCGiveFragment(MsgBase obj)
        {
            if (obj == null)
                return;

            SCGiveFragment msg = obj as SCGiveFragment;
            bool isSucess = msg.result;
            if (isSucess)
            {
                int index = 0;
                // Only the first entry whose fragmentId matches is changed; if no entry matches,
                // the stock is left unchanged.
                foreach (var item in ActivityModelLocator.Singleton.mTreasureHuntFragmentIds)
                {
                    if (item.fragmentId == msg.fragmentId)
                    {
                        ActivityModelLocator.Singleton.mTreasureHuntFragmentIds[index].hasNumbers -= 1;
                        break;
                    }
                    index++;
                }
            }
            NotificationManager.Instance.Notify("SCGiveFragment", obj);
        }

        /// <summary>
        /// Reverses SCUseFragment on success: the fragment id leaves the activated list and its
        /// stock count goes back up by one.
        /// </summary>
        void SCUnloadFragment(MsgBase obj)
        {
            if (obj == null)
                return;

            SCUnloadFragment msg = obj as SCUnloadFragment;
            bool isSucess = msg.result;
            int fragmentId = msg.fragmentId;

            if (isSucess)
            {
                int index = 0;
                foreach (var item in ActivityModelLocator.Singleton.HasActivatedFragmentIds)
                {
                    if (item == fragmentId)
                    {
                        // The break right after RemoveAt ends the loop before the enumerator steps
                        // over the changed list again, and it means only the first occurrence of
                        // the id is removed.
                        ActivityModelLocator.Singleton.HasActivatedFragmentIds.RemoveAt(index);
                        break;
                    }
                    index++;
                }

                int index1 = 0;
                foreach (var item in ActivityModelLocator.Singleton.mTreasureHuntFragmentIds)
                {
                    if (item.fragmentId == fragmentId)
                    {
                        // Paired with SCUseFragment, a use followed by an unload leaves hasNumbers
                        // where it started, e.g. 3 goes to 2 and back to 3.
                        ActivityModelLocator.Singleton.mTreasureHuntFragmentIds[index1].hasNumbers += 1;
                        break;
                    }
                    index1++;
                }
            }

            NotificationManager.Instance.Notify("SCUnloadFragment", obj);
        }

        void SCUseFragment(MsgBase obj)
        {
            if (obj == null)
                return;

            SCUseFragment msg = obj as SCUseFragment;
            bool isSuccess = msg.result;
            int fragmentId = msg.fragmentId;

            if (isSuccess)
            {
                // The Contains check keeps ids unique in the activated list, so a repeated success
                // reply does not add the id twice; the stock count below is still decremented each
                // time.
                if (!ActivityModelLocator.Singleton.HasActivatedFragmentIds.Contains(fragmentId))
                {
                    ActivityModelLocator.Singleton.HasActivatedFragmentIds.Add(fragmentId);
                }

                int index = 0;

                foreach (var item in ActivityModelLocator.Singleton.mTreasureHuntFragmentIds)
                {
                    if (item.fragmentId == fragmentId)
                    {
                        ActivityModelLocator.Singleton.mTreasureHuntFragmentIds[index].hasNumbers -= 1;
                        break;
                    }
                    index++;
                }
            }

            NotificationManager.Instance.Notify("SCUseFragment", obj);
        }

        /// <summary>
        /// Installs the whole treasure-hunt state from the server, replacing the lists that the
        /// fragment handlers above edit in place. Until this reply arrives, those handlers work on
        /// whatever lists the model held before.
        /// </summary>
        void SCTreasureHunt(MsgBase obj)
        {
            if (obj == null)
                return;

            SCTreasureHunt msg = obj as SCTreasureHunt;

            ActivityModelLocator.Singleton.curTreasureTeamId = msg.curTreasureTeamId;

            ActivityModelLocator.Singleton.HasActivatedFragmentIds = msg.hasActivatedFragment;

            ActivityModelLocator.Singleton.mActivityRechargeBonusInfos = msg.mActivityRechargeBonusInfos;

            ActivityModelLocator.Singleton.mTreasureHuntFragmentIds = msg.mTreasureHuntFragmentInfos;
            NotificationManager.Instance.Notify("SCTreasureHunt", obj);
        }

        /// <summary>
        /// Stores the full activity list before notifying, so listeners can read the new list from
        /// the model.
        /// </summary>
        void SCAllActivity(MsgBase obj)
        {
            SCAllActivity msg = obj as SCAllActivity;
            ActivityModelLocator.Singleton.ActivityInfos = msg.activityInfos;
            NotificationManager.Instance.Notify("SCAllActivity", obj);
        }

        /// <summary>
        /// This handler and those below it store nothing; listeners get the raw message as the
        /// notification payload.
        /// </summary>
        void SCActivityAttackTimes(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCActivityAttackTimes", obj);
        }
        void SCReceivePrizeAttackTimes(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCReceivePrizeAttackTimes", obj);
        }

        void SCLuckWheelInfo(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCLuckWheelInfo", obj);
        }
        /// <summary>
        /// The home gold display is refreshed before listeners hear of the draw.
        /// </summary>
        void SCLuckWheelDraw(MsgBase obj)
        {
            WheelManager.Singleton.RefreshHomeGold(false);
            NotificationManager.Instance.Notify("SCLuckWheelDraw", obj);
        }

        void SCLoginBonus(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCLoginBonus", obj);
        }
        void SCReceiveBonus(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCReceiveBonus", obj);
        }

        void SCActivityInvite(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCActivityInvite", obj);
        }
        void SCInviteReceiveBonus(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCInviteReceiveBonus", obj);
        }

        //limit
        void SCLimitTimeDiscount(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCLimitTimeDiscount", obj);
        }

        //rebate
        void SCRechargeRebate(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCRechargeRebate", obj);
        }
        void SCRechargeRebateBonus(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCRechargeRebateBonus", obj);
        }
    }
}
