/*
 * Renders one row of the free-energy friend list, bound to an MFriendInfo, and lets the player
 * send or collect energy for that friend. OnInitComponents wires the child widgets once and hides
 * both content groups. OnData then chooses between an invite placeholder (thridUUID "-1") and a
 * real friend, and picks which action sprite to show from state. Clicking Send first opens a
 * Facebook app request for that one friend and only on success sends CSGiveFriendFreeEnergy, while
 * Get sends CSReceiveFriendFreeEnergy straight away. The More button opens the friends screen.
 */
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Friend
{
    class UIFreeEngeryItem : ListItem
    {
        UILabel nameLabel;
        Image headImage;
        UISprite vipCircle, sendEngerySprite, getEngerySprite, doneSprite;
        MFriendInfo friendData;
        UIPlayerImageItem charImageItem;
        GameObject noDataGroup;
        GameObject dataGroup;
        FriendTemplate ft;
        UISprite vipSprite;

        public UIFreeEngeryItem()
        {
            Load("Friend/UIFreeEngeryItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            // The portrait widget is created in code rather than found in the prefab, and is
            // placed under DataGroup with a fixed position, size and depth.
            charImageItem = new UIPlayerImageItem();
            charImageItem.SetParent(FindChild("DataGroup").transform);
            charImageItem.LocalPostion = new Vector3(-218, 0, 0);
            charImageItem.Size = 90;
            charImageItem.Depth = 12;

            nameLabel = FindChildComponent<UILabel>("Label_PlayerName");
            nameLabel.color = Color.white;
            
            vipSprite = FindChildComponent<UISprite>("Sprite_Vip");
            sendEngerySprite = FindChildComponent<UISprite>("Sprite_Send");
            getEngerySprite = FindChildComponent<UISprite>("Sprite_Get");
            doneSprite = FindChildComponent<UISprite>("Sprite_Done");

            noDataGroup = FindChild("NoDataGroup");
            dataGroup = FindChild("DataGroup");

            IconButton moreButton = FindChildComponent<IconButton>("ToggleButton_More");
            UILabel energyLabel = FindChildComponent<UILabel>("Label");

            UIView.AddMouseClickEvent(sendEngerySprite.gameObject, OnSendEngeryHandler);
            UIView.AddMouseClickEvent(getEngerySprite.gameObject, OnGetEngeryHandler);

            // Both groups start hidden; OnData activates exactly one of them once a friend is
            // bound.
            noDataGroup.gameObject.SetActive(false);
            dataGroup.gameObject.SetActive(false);

            AddChildMouseClickEvent("ToggleButton_More", OnClickHandler);
            // The reward text comes from the friend base template, e.g. a requestSuccess of 5 is
            // shown as "+5".
            ft = FriendManager.Singleton.OnGetFriendBaseInfo();
            energyLabel.text = "+" + ft.requestSuccess;
        }

        protected override void OnData()
        {
            friendData = Data as MFriendInfo;
            // A thridUUID of "-1" marks one of the invite placeholders that WindowFreeEnergy
            // appends; it shows the localized invite prompt inside an NGUI colour tag instead of a
            // name, and the VIP badge is hidden.
            if (friendData.thridUUID == "-1")
            {
                noDataGroup.gameObject.SetActive(true);
                dataGroup.gameObject.SetActive(false);
                nameLabel.text = string.Format("[6C411EFF]{0}[-]", Lang.GetValue(MoudleName.friend, "inviteFriend"));
                vipSprite.gameObject.SetActive(false);
            }
            else
            {
                noDataGroup.gameObject.SetActive(false);
                dataGroup.gameObject.SetActive(true);
                // For real friends the VIP flag is passed to the portrait, to RoleManager for the
                // name colour and to the VIP badge, so all three agree.
                bool useVip = friendData.vip;
                charImageItem.SetData(1, friendData.thridUUID, useVip);
                nameLabel.text = RoleManager.Singleton.GetNameColorByVIP(useVip, friendData.name);
                vipSprite.gameObject.SetActive(useVip);
            }

            // state selects the single action sprite: 1 shows Get, 2 shows Send, 3 shows Done; any
            // other value leaves the three sprites as they were.
            if (friendData.state == 1)
            {
                doneSprite.gameObject.SetActive(false);
                sendEngerySprite.gameObject.SetActive(false);
                getEngerySprite.gameObject.SetActive(true);
            }
            else if (friendData.state == 2)
            {
                doneSprite.gameObject.SetActive(false);
                sendEngerySprite.gameObject.SetActive(true);
                getEngerySprite.gameObject.SetActive(false);
            }
            else if (friendData.state == 3)
            {
                doneSprite.gameObject.SetActive(true);
                sendEngerySprite.gameObject.SetActive(false);
                getEngerySprite.gameObject.SetActive(false);
            }
            // Placeholder rows use the local player's icon and VIP flag for the portrait;
            // real friends keep the value set above.
            if (friendData.thridUUID == "-1")
            {
                charImageItem.SetData(PlayerModelLocator.Instance.charIcon, friendData.thridUUID, PlayerModelLocator.Instance.vip);
            }
        }

        void OnGetEngeryHandler(object sender, EventArgs e)
        {
            // Collects energy from this one friend by naming its thridUUID; the row's sprites are
            // not updated here.
            GameLogger.Log("====OnGetEngeryHandler==" + friendData.thridUUID);
            CSReceiveFriendFreeEnergy receive = new CSReceiveFriendFreeEnergy();
            receive.thridUUID = friendData.thridUUID;
            NetManager.SendMessage(receive);
        }

        void OnSendEngeryHandler(object sender, EventArgs e)
        {
            GameLogger.Log("====OnSendEngeryHandler==" + friendData.thridUUID);
            // FBAppRequest takes a list of ids, so the single friend is wrapped in a one-element
            // list.
            List<string> listUid = new List<string>();
            listUid.Add(friendData.thridUUID);
            //Check Face Book
            FaceBookManager.Singleton.FBAppRequest(Lang.GetValue(MoudleName.friend, "energyFBTitle"),
                Lang.GetValue(MoudleName.friend, "energyFBDes"), listUid, (int state, string result) =>
                {
                    // Only a state of 1 from the Facebook callback counts as success; any other
                    // state shows the failure bubble and nothing is sent to the game server.
                    if (state != 1)
                    {
                        BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.friend, "energyFBFail"));
                        return;
                    }
                    CSGiveFriendFreeEnergy give = new CSGiveFriendFreeEnergy();
                    give.thridUUID = friendData.thridUUID;
                    NetManager.SendMessage(give);
                });
        }

        void OnClickHandler(object sender, EventArgs e)
        {
            // Opens the friends screen, the same target as the More button in WindowFreeEnergy.
            FuncOpenManager.Singleton.OpenFriends();
        }

    }
}
