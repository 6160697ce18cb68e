/*
 * Shows the player's friends in a scrolling list so that one of them can be sent a puzzle
 * fragment. On initialization the window sends a friend-list request and subscribes to the reply.
 * The reply handler reads the friends from ActivityModelLocator and binds them to the list. Typing
 * in the search box narrows the bound list by name, and each row's give button sends the shared
 * piece id to that friend. A successful give reply shows a bubble and hides the window, and both
 * subscriptions are removed in OnDestroy.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Activity
{
    using Net;

    public class WindowPuzzleFriendList : TweenWindow
    {
        UIInput searchInput;
        /// <summary>
        /// Full list as last received from the server; it stays null until the SCActivityFriendInfo
        /// reply arrives, and InputChange does nothing until then.
        /// </summary>
        List<MFriendInfo> friends;
        /// <summary>
        /// What the list currently shows: either a newly built filtered list or the very same list
        /// object as friends when the search box is empty.
        /// </summary>
        List<MFriendInfo> showList;
        UIMoveList list;
        UILabel label_Desc;

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            searchInput = FindChildComponent<UIInput>("Input_Search");
            searchInput.defaultText = Lang.GetValue(MoudleName.activity, "puzzleFriendInput");
            // The filter re-runs on every edit of the search text, not only on submit.
            searchInput.onChange.Add(new EventDelegate(() => {
                InputChange();
            }));

            label_Desc = FindChildComponent<UILabel>("Label_Desc");
            label_Desc.text = Lang.GetValue(MoudleName.activity, "giveDes");
            list = FindChildComponent<UIMoveList>("List");

            CSActivityFriendInfo cs = new CSActivityFriendInfo();
            NetManager.SendMessage(cs);

            AddChildMouseClickEvent("IconButton_Close", OnClose);
            NotificationManager.Instance.Subscribe("SCGiveFragment", SCGiveFragment);
            NotificationManager.Instance.Subscribe("SCActivityFriendInfo", SCActivityFriendInfo);
        }

        void SCActivityFriendInfo(MessageObject eb)
        {
            // Replaces the cached list and rebinds the whole of it; text already typed in the
            // search box is not re-applied here.
            friends = ActivityModelLocator.Singleton.MPuzzleMFriendInfos;
            list.SetDataProvider<UIPuzzleFriendItem, MFriendInfo>(friends, -1);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            NotificationManager.Instance.UnSubscribe("SCGiveFragment", SCGiveFragment);
            NotificationManager.Instance.UnSubscribe("SCActivityFriendInfo", SCActivityFriendInfo);
        }

        void SCGiveFragment(MessageObject eb)
        {
            SCGiveFragment data = eb.MsgValue as SCGiveFragment;
            // Only a successful give closes the window; a failed result leaves it open and shows
            // nothing.
            if (data.result)
            {
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.activity, "puzzleSendSucc"));
                Hide();
            }
        }

        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }


        void InputChange()
        {
            if (friends == null || friends.Count == 0)
                return;

            string text = searchInput.value;

            // Matching uses string.Contains, which is ordinal and case-sensitive: typing "Al"
            // keeps "Alice" but drops "alice".
            if (!string.IsNullOrEmpty(text))
            {
                showList = new List<MFriendInfo>();
                foreach (MFriendInfo friend in friends)
                {
                    if (friend.name.Contains(text))
                    {
                        showList.Add(friend);
                    }
                }
            }
            else
            {
                // Empty text restores the full list by sharing the friends reference rather than
                // copying it.
                showList = friends;
            }

            list.SetDataProvider<UIPuzzleFriendItem, MFriendInfo>(showList, -1);
        }

        /// <summary>
        /// One row of the friend list, loaded from the Activity/UIPuzzleFriendItem prefab and
        /// filled in OnData from its MFriendInfo.
        /// </summary>
        class UIPuzzleFriendItem : ListItem
        {
            MFriendInfo friendData;
            UIPlayerImageItem charImageItem;
            UILabel playerName;
            int testData;
            UILabel label_Give;
            UISprite vipSprite;

            public UIPuzzleFriendItem()
            {
                Load("Activity/UIPuzzleFriendItem");
            }

            protected override void OnInitComponents()
            {
                base.OnInitComponents();
                label_Give = FindChildComponent<UILabel>("Label_Give");
                label_Give.text = Lang.GetValue(MoudleName.activity, "friendGive");

                // The avatar is built in code rather than found in the prefab, and is parented
                // under DataGroup with a fixed local position, size and depth.
                charImageItem = new UIPlayerImageItem();
                charImageItem.SetParent(FindChild("DataGroup").transform);
                charImageItem.LocalPostion = new Vector3(-161.73f, 0);
                charImageItem.Size = 90;
                charImageItem.Depth = 12;

                playerName = FindChildComponent<UILabel>("Label_PlayerName");
                vipSprite = FindChildComponent<UISprite>("Sprite_Vip");
                AddChildMouseClickEvent("IconButton_Give", OnGive);
            }

            void OnGive(object sender, EventArgs e)
            {
                // The fragment sent is always ActivityModelLocator's sharePieceId, not a per-row
                // value, and the friend's thridUUID travels as channelUserId. The outcome arrives
                // through the window's SCGiveFragment handler.
                int pieceId = ActivityModelLocator.Singleton.sharePieceId;
                string openId = friendData.thridUUID;
                CSGiveFragment cs = new CSGiveFragment();
                cs.channelUserId = openId;
                cs.fragmentId = pieceId;
                NetManager.SendMessage(cs);
            }

            protected override void OnData()
            {
                friendData = Data as MFriendInfo;
                playerName.text = testData.ToString();
                playerName.text = friendData.name;

                // An entry whose thridUUID is "-1" shows the localized invite-friend text inside
                // an NGUI color tag instead of a player name, hides the VIP badge and gets no
                // avatar data.
                if (friendData.thridUUID == "-1")
                {
                    playerName.text = string.Format("[{0}]{1}[-]", "6C411EFF", Lang.GetValue(MoudleName.friend, "inviteFriend"));
                    vipSprite.gameObject.SetActive(false);
                }
                else
                {
                    // Every other entry gets an avatar keyed by thridUUID and a name colored by
                    // RoleManager according to VIP status, and the badge is shown only for VIP
                    // friends.
                    bool isVip = friendData.vip;
                    charImageItem.SetData(1, friendData.thridUUID, isVip);
                    playerName.text = RoleManager.Singleton.GetNameColorByVIP(isVip, friendData.name);
                    vipSprite.gameObject.SetActive(isVip);
                }
            }
        }
    }
}
