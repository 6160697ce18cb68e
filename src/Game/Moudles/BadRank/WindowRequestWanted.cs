/*
 * Lets the player pick Facebook friends to ask for a wanted action against a target. It sends a
 * Facebook app request and, only if that succeeds, a CSLaunchWanted message to the server. OnShow
 * takes the target id and friend list from Data, marks every friend selected in a static
 * dictionary keyed by friend id, and fills the list. Rows read and write that dictionary through
 * IsSelect and Select, and SelectAll tells them to refresh through the static CallBack event. The
 * search box only changes which rows are shown, never the selections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.BadRank
{
    class WindowRequestWanted : TweenWindow
    {
        /// <summary>
        /// Static so that row items can query it without a reference to the window; it is null
        /// until the first OnShow, so IsSelect and Select need that call first.
        /// </summary>
        private static Dictionary<string, bool> selectDict;
        private string targetWantedId;
        private UIList list;
        private SelectBox allSelectBox;
        private UIInput searchInput;
        private List<FaceBookPlayerData> friendList;
        private List<FaceBookPlayerData> showList;
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            // Drops any handlers already on the static event before this window's list builds its
            // rows.
            CallBack = null;
            ToggleButton requestBtn = FindChildComponent<ToggleButton>("ToggleButton_Request");
            allSelectBox = FindChildComponent<SelectBox>("SelectBox_All");
            UILabel selectLabel = FindChildComponent<UILabel>("Label_AllSelect");
            searchInput = FindChildComponent<UIInput>("Input_Search");
            list = FindChildComponent<UIList>("List");
            list.Initialize<UIRequestWantedItem>(16);

            allSelectBox.OnChange = OnSelectAll;

            requestBtn.Label = Lang.GetValue(MoudleName.badRank, "send");
            selectLabel.text = Lang.GetValue(MoudleName.badRank, "selectAll");
            searchInput.defaultText = Lang.GetValue(MoudleName.badRank, "inputName");
            searchInput.onChange.Add(new EventDelegate(InputChange));

            AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(requestBtn.gameObject, OnRequest);

        }
        
        /// <summary>
        /// Case-sensitive substring filter: the key "an" keeps "Dan" but not "Ann". An empty key
        /// shows the full friend list again. Hidden friends keep their selection state.
        /// </summary>
        private void InputChange()
        {
            string key = searchInput.value;
            if (!string.IsNullOrEmpty(key))
            {
                showList = new List<FaceBookPlayerData>();
                foreach (FaceBookPlayerData item in friendList)
                {
                    if (item.name.Contains(key))
                    {
                        showList.Add(item);
                    }
                }
            }
            else
            {
                showList = friendList;
            }
            list.SetDataProvider(showList);
        }

        /// <summary>
        /// The int argument is ignored; the box's own state decides select or deselect.
        /// </summary>
        private void OnSelectAll(int obj)
        {
            SelectAll(allSelectBox.IsSelect);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Data must be an object array holding the target id at index 0 and a
            // List<FaceBookPlayerData> at index 1.
            object[] datas = (object[])Data;
            targetWantedId = datas[0].ToString();
            friendList = datas[1] as List<FaceBookPlayerData>;
            showList = friendList;
            allSelectBox.IsSelect = true;
            // A fresh dictionary on each show drops choices from the last opening. Every friend
            // then starts selected, which matches the checked select-all box.
            selectDict = new Dictionary<string, bool>();
            for (int i = 0, count = showList.Count; i < count; i++)
            {
                Select(showList[i].id, true);
            }
            list.SetDataProvider(showList);
        }

        /// <summary>
        /// Only the rows shown right now count. With the filter "Dan" active, a selected "Ann" is
        /// not sent.
        /// </summary>
        private void OnRequest(object sender, EventArgs e)
        {
            List<string> ids = new List<string>();
            foreach (FaceBookPlayerData item in showList)
            {
                if (IsSelect(item.id))
                {
                    ids.Add(item.id);
                }
            }
            // Nothing is sent when no shown friend is selected; the player gets a prompt instead.
            if (ids.Count <= 0)
            {
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.badRank, "pleaseSelect"));
                return;
            }
            SendWanted(ids);
        }

        /// <summary>
        /// Closing sends the request to every friend, whatever the selection or filter.
        /// </summary>
        private void OnClose(object sender, EventArgs e)
        {
            List<string> allIds = new List<string>();
            foreach (FaceBookPlayerData item in friendList)
            {
                allIds.Add(item.id);
            }
            SendWanted(allIds);
        }
        private void SendWanted(List<string> ids)
        {
            SetLoading(true, 5);
            FaceBookManager.Singleton.FBAppRequest(Lang.GetValue(MoudleName.badRank, "requestWantedShareTitle"), Lang.GetValue(MoudleName.badRank, "requestWantedShareContent"),
                ids, (state, result) =>
                {
                    // Only state 1 counts as success. On any other value the window stays open and
                    // shows a failure bubble.
                    if (state != 1)
                    {
                        SetLoading(false, 5);

                        BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.badRank, "requestFail"));
                        return;
                    }
                    SetLoading(false, 5);
                    // The server message carries the same id list that went to the Facebook
                    // request, and the window hides only after it is sent.
                    CSLaunchWanted msg = new CSLaunchWanted();
                    msg.targetId = targetWantedId;
                    DataUtils.AddProtoBufList(msg, "friendId", ids);
                    NetManager.SendMessage(msg);
                    Hide();
                });
            
        }

        internal static bool IsSelect(string id)
        {
            // An id that is absent counts as unselected rather than throwing.
            return selectDict.ContainsKey(id) && selectDict[id];
        }

        /// <summary>
        /// Inserts or overwrites, so the same id can be set again and again.
        /// </summary>
        internal static void Select(string id, bool isSelect)
        {
            if (selectDict.ContainsKey(id))
            {
                selectDict[id] = isSelect;
            }
            else
            {
                selectDict.Add(id, isSelect);
            }
        }

        private static void SelectAll(bool isSelect)
        {
            // The keys are copied first because assigning through the indexer while enumerating
            // Keys would invalidate the enumerator. Only ids already in the table change, and
            // OnShow put every friend there.
            string[] keys = selectDict.Keys.ToArray();
            foreach (string key in keys)
            {
                selectDict[key] = isSelect;
            }
            if (CallBack != null)
            {
                CallBack.Invoke();
            }
        }

        internal static event Action CallBack;
    }
}
