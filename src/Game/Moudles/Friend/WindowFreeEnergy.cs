/*
 * Shows the free-energy window. Each time it is shown it requests the friend list from the server.
 * When the SCFREEENERGY_FRIENDS notification arrives, it sorts FriendManager's friend list and
 * fills the list with UIFreeEngeryItem rows, followed by three invite placeholders. The one-key
 * buttons act on all friends at once: Get sends a single CSReceiveFriendFreeEnergy, and Request
 * first sends a Facebook app request to every friend in state 2 and then a single
 * CSGiveFriendFreeEnergy. Row data lives in FriendManager.mfriendList, which this window reorders
 * in place.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Friend
{
    class WindowFreeEnergy : TweenWindow
    {
        UIMoveList list;
        FriendTemplate ft;
        /// <summary>
        /// Three placeholder entries with thridUUID "-1", built once in OnInitComponents and reused
        /// on every refresh; each renders as an invite row.
        /// </summary>
        private List<MFriendInfo> invite3Friends;

        public WindowFreeEnergy() 
        {

        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            UILabel descLabel = FindChildComponent<UILabel>("Label_Desc");
            IconButton moreButton = FindChildComponent<IconButton>("ToggleButton_More");
            UILabel energyLabel = FindChildComponent<UILabel>("EnergyLabel");
            SimpleButton get = FindChildComponent<SimpleButton>("ToggleButton_Get");
            SimpleButton request = FindChildComponent<SimpleButton>("ToggleButton_Request");
            list = FindChildComponent<UIMoveList>("List");

            ft = FriendManager.Singleton.OnGetFriendBaseInfo();
            energyLabel.text = "+" + ft.requestSuccess;


            UIView.AddMouseClickEvent(moreButton.gameObject, OnAddMore);
            UIView.AddMouseClickEvent(get.gameObject, OnOneKeyGet);
            UIView.AddMouseClickEvent(request.gameObject, OnOneKeyRequest);

            invite3Friends = new List<MFriendInfo>();
            for (int i = 0; i < 3; i++)
            {
                MFriendInfo mframiend = new MFriendInfo();
                mframiend.thridUUID = "-1";
                invite3Friends.Add(mframiend);
            }

            AddChildMouseClickEvent("IconButton_Close", OnClose);

            // The subscription is made once here; OnShow only sends the request, and the rows
            // change when the reply reaches SCFreeEnergyFriends.
            NotificationManager.Instance.Subscribe(NotificationType.SCFREEENERGY_FRIENDS, SCFreeEnergyFriends);
        }

        protected override void OnShow()
        {
            base.OnShow();

            CSFreeEnergyFriends cs = new CSFreeEnergyFriends();
            NetManager.SendMessage(cs);
        }
        void SCFreeEnergyFriends(MessageObject eb)
        {
            // The handler ignores the message payload and reads the list FriendManager holds; a
            // null list leaves the current rows untouched.
            List<MFriendInfo> friendList = FriendManager.Singleton.mfriendList;
            if (friendList == null) return;
            // Sorts ascending by state, so Get rows (1) come before Send rows (2) and Done rows
            // (3); within a state the negated bool comparison puts VIP friends first, e.g. [2 vip,
            // 1, 2 non-vip] becomes [1, 2 vip, 2 non-vip].
            friendList.Sort((MFriendInfo m1, MFriendInfo m2) =>
            {
                if (m1.state != m2.state)
                {
                    return m1.state.CompareTo(m2.state);
                }
                return -m1.vip.CompareTo(m2.vip);
            });
            // Concat builds a new list, so the three placeholders always sit after every real
            // friend and are never sorted in among them.
            List<MFriendInfo> output = friendList.Concat(invite3Friends).ToList<MFriendInfo>();
            list.SetDataProvider<UIFreeEngeryItem, MFriendInfo>(output);

            RedTipsManager.Singleton.SendRedTipsMessage(RedTipParentType.EnergyFriend);
        }

        void OnOneKeyRequest(object sender, EventArgs e)
        {
            List<string> listUid = new List<string>();
            List<MFriendInfo> listMfriend = FriendManager.Singleton.mfriendList;
            foreach (MFriendInfo mfriend in listMfriend)
            {
                // State 2 is the state whose rows show the Send sprite, so only those friends are
                // offered energy.
                if (mfriend.state == 2)
                {
                    GameLogger.Log("====thrid===" + mfriend.thridUUID);
                    listUid.Add(mfriend.thridUUID);
                }
            }
            if (listUid.Count == 0)
            {
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.friend, "energyFBNo"));
                return;
            }
            //Check Face Book
            FaceBookManager.Singleton.FBAppRequest(Lang.GetValue(MoudleName.friend, "energyFBTitle"),
             Lang.GetValue(MoudleName.friend, "energyFBDes"), listUid, (int state, string result) =>
             {
                 if (state != 1)
                 {
                     BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.friend, "energyFBFail"));
                     return;
                 }
                 // Unlike the per-row send, this message carries no thridUUID; only the Facebook
                 // request received the collected ids.
                 CSGiveFriendFreeEnergy give = new CSGiveFriendFreeEnergy();
                 NetManager.SendMessage(give);
             });
        }

        void OnOneKeyGet(object sender, EventArgs e)
        {
            // Sent without a thridUUID, in contrast to the per-row Get in UIFreeEngeryItem, which
            // names one friend.
            CSReceiveFriendFreeEnergy receive = new CSReceiveFriendFreeEnergy();
            NetManager.SendMessage(receive);
        }

        void OnAddMore(object sender, EventArgs e)
        {
            FuncOpenManager.Singleton.OpenFriends();
        }

        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
