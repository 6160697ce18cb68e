/*
 * Runs the recall-friend window, where the player picks friends to recall through a Facebook app
 * request. On show it sends CSReCallFriendList and ticks select-all. The SCRECALL_FRIENDLIST reply
 * rebuilds the fb list as FaceBookPlayerData rows, all chosen. The SCHASRECALL_FRIENDLIST reply
 * removes ids from that same list and redraws it. The select-all box and row selections keep
 * isSelectAll in step with each row's isChoose, and OnRequest sends CSReCallFriend with the chosen
 * ids after the Facebook request succeeds.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Friend
{
    class WindowRecallFriend : TweenWindow
    {
        UIMoveList list;
        SelectBox allSelectBox;
        SimpleButton requestBtn;
        FriendTemplate ft;
        /// <summary>
        /// Meant to be true only while every row in fb is chosen; it is written back to
        /// allSelectBox each time it changes.
        /// </summary>
        bool isSelectAll;
        /// <summary>
        /// Row data for the list, created once at init; both server replies rewrite it and
        /// UIRequestRewardItem rows display its entries.
        /// </summary>
        List<FaceBookPlayerData> fb;

        public WindowRecallFriend() : base()
        {

        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            UILabel select = FindChildComponent<UILabel>("Label_AllSelect");
            UILabel request = FindChildComponent<UILabel>("Label_Request");
            UILabel desc = FindChildComponent<UILabel>("Label_Desc");
            UILabel more = FindChildComponent<UILabel>("MoreLabel");
            list = FindChildComponent<UIMoveList>("List");
            allSelectBox = FindChildComponent<SelectBox>("SelectBox_All");
            requestBtn = FindChildComponent<SimpleButton>("ToggleButton_Request");


            ft = FriendManager.Singleton.OnGetFriendBaseInfo();
            // recallDes is a format string filled with recallAll as {0} and recallSuccess as {1};
            // recallSuccess is also the per-row energy set in SCReCallFriendList.
            desc.text = string.Format(Lang.GetValue(MoudleName.friend, "recallDes"), ft.recallAll, ft.recallSuccess);
            // Row changes in the list are routed to OnListSelect, which recomputes the select-all
            // box.
            list.onChange += OnListSelect;
            more.text = "+" + ft.recallAll;


            AddChildMouseClickEvent("IconButton_Close", OnClose);

            UIView.AddMouseClickEvent(requestBtn.gameObject, OnRequest);
            UIView.AddMouseClickEvent(allSelectBox.gameObject, OnAllSelectBoxHandler);

            fb = new List<FaceBookPlayerData>();

            NotificationManager.Instance.Subscribe(NotificationType.SCRECALL_FRIENDLIST, SCReCallFriendList);
            NotificationManager.Instance.Subscribe(NotificationType.SCHASRECALL_FRIENDLIST, SCHasReCallFriendList);
        }

        protected override void OnShow()
        {
            base.OnShow();

            CSReCallFriendList cs = new CSReCallFriendList();
            NetManager.SendMessage(cs);

            // Select-all is ticked before any reply arrives, matching the rows SCReCallFriendList
            // creates with isChoose set to true.
            isSelectAll = true;
            allSelectBox.IsSelect = isSelectAll;
        }

        void SCHasReCallFriendList(MessageObject eb)
        {
            if (eb.MsgValue == null) return;
            SCHasReCallFriendList hasRecall = eb.MsgValue as SCHasReCallFriendList;

            // Each id the server lists is removed from fb; FindIndex returns only the first match,
            // so at most one entry per id is removed, and ids not in fb are skipped.
            List<string> hasUid = hasRecall.thridUUID;
           
            foreach (string uid in hasUid)
            {
                int idx = fb.FindIndex((FaceBookPlayerData o) =>
                {
                    return o.id == uid;
                });
                if (idx != -1) fb.RemoveAt(idx);
            }

            // With no rows left the select-all box is unticked, and unlike SCReCallFriendList the
            // list is redrawn even when empty.
            if (fb.Count == 0)
            {
                isSelectAll = false;
                allSelectBox.IsSelect = isSelectAll;
            }
            list.SetDataProvider<UIRequestRewardItem, FaceBookPlayerData>(fb);

        }


        void SCReCallFriendList(MessageObject eb)
        {
            if (eb.MsgValue == null) return;
            SCReCallFriendList reFriendList = eb.MsgValue as SCReCallFriendList;

            List<MFriendInfo> reCallFriend = reFriendList.friendInfos;
            // Cleared first so rows from an earlier show do not survive into a new reply.
            fb.Clear();

            foreach (MFriendInfo m in reCallFriend)
            {
                FaceBookPlayerData item = new FaceBookPlayerData();
                item.id = m.thridUUID;
                item.name = m.name;
                // Every row starts chosen, in line with select-all being ticked in OnShow.
                item.isChoose = true;
                item.isvip = m.vip;
                item.enery = ft.recallSuccess;
                fb.Add(item);
            }
            // An empty reply only unticks select-all; SetDataProvider is not called in this case.
            if (fb.Count == 0)
            {
                isSelectAll = false;
                allSelectBox.IsSelect = isSelectAll;
            }
            else
            {
                list.SetDataProvider<UIRequestRewardItem, FaceBookPlayerData>(fb);
            }
           
        }

        void OnAllSelectBoxHandler(object sender, EventArgs e)
        {
            // Flips the flag rather than reading the box, then writes it to the box and to every
            // row; clicking with the flag true and 2 rows chosen leaves both rows unchosen.
            isSelectAll = !isSelectAll;
            allSelectBox.IsSelect = isSelectAll;
            if (fb == null || fb.Count == 0) return;

            for (int i = 0; i < fb.Count; i++)
            {
                FaceBookPlayerData reData = fb[i];
                reData.isChoose = isSelectAll;
                // UpdateData redraws the row at index i, so fb's order must match the list's rows.
                list.UpdateData(reData, i);
            }
        }

        void OnListSelect()
        {
            if (fb != null && fb.Count == 0) return;
            FaceBookPlayerData item = list.SelectedData as FaceBookPlayerData;
            // If the row just selected is chosen, select-all is ticked only when no row is left
            // unchosen, e.g. 3 rows with one unchosen keep it off; an unchosen row always turns it
            // off.
            if (item.isChoose)
            {
                List<FaceBookPlayerData> findAll = fb.FindAll((FaceBookPlayerData s) =>
                {
                    return s.isChoose == false;
                });
                isSelectAll = findAll.Count == 0;
                allSelectBox.IsSelect = isSelectAll;
            }
            else
            {
                isSelectAll = false;
                allSelectBox.IsSelect = isSelectAll;
            }
        }
        void OnRequest(object sender, EventArgs e)
        {
            CSReCallFriend call = new CSReCallFriend();
            // Only chosen rows are collected; with none, the bubble is shown and no Facebook
            // request is made.
            foreach (FaceBookPlayerData data in fb)
            {
                if (data.isChoose)
                {
                    call.thridUUID.Add(data.id);
                    GameLogger.Log("===call.thridUUID===" + data.id);
                }
            }
            if (call.thridUUID.Count == 0)
            {
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.friend, "recallFBNo"));
                return;
            }
            //Check Face Book
            FaceBookManager.Singleton.FBAppRequest(Lang.GetValue(MoudleName.friend, "recallFBTitle"),
                Lang.GetValue(MoudleName.friend, "recallFBDes"), call.thridUUID, (int state, string result) =>
                {
                    if (state != 1)
                    {
                        BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.friend, "recallFBFail"));
                        return;
                    }
                    // With select-all on, the window hides before the now-empty CSReCallFriend is
                    // sent; otherwise the chosen ids are sent and the window stays open.
                    if (isSelectAll)
                    {
                        //个数一致 清空。
                        call.thridUUID.Clear();
                        Hide();
                    }
                    NetManager.SendMessage(call);
                });
        }


        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }

    }
}
