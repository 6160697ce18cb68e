/*
 * Shows the enemies who have attacked the player, in "this week" and "all" tabs, and lets the
 * player launch a wanted order on one of them. OnShow sends CSRankEnemy. The list is built only
 * after both the reply has arrived and the show transition has finished, and whichever of the two
 * comes second calls UpdateRankList. UpdateRankList sorts the reply and derives the weekly subset,
 * and the tab group then picks which list is shown. A successful SCLaunchWanted marks the matching
 * row as wanted. Clicking a row opens the wanted flow for that enemy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Manager;

namespace Assets.Scripts.Game.Moudles.BadRank
{
    class WindowBadRank : MoveWindow
    {
        UIMoveList list;
        ToggleButton weekBtn;
        ToggleButton allBtn;
        ToggleGroup menuGroup;
        List<MEnemyInfo> thisWeekInfos;
        List<MEnemyInfo> allInfos;
        UILabel curTokenLabel;
        /// <summary>
        /// This static flag is read by each UIBadRankItem in its OnData to decide whether the row
        /// plays its slide-in.
        /// </summary>
        internal static bool needPlayItemAnim = false;
        GameObject normalRoot;
        GameObject noHaveRoot;
        UILabel tip1Label;
        UILabel tip2Label;

        /// <summary>
        /// These two flags are reset on every show, so data from an earlier opening cannot trigger
        /// a rebuild before the new reply and transition both arrive.
        /// </summary>
        bool receivceMsg = false;
        bool showComplete = false;
        SCRankEnemy scRankEnemy;

        public WindowBadRank()
        {

        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            curTokenLabel = FindChildComponent<UILabel>("Label_CurToken");

            list = FindChildComponent<UIMoveList>("List");
            list.onChange += OnChangeList;

            menuGroup = FindChildComponent<ToggleGroup>("MenuGroup");
            weekBtn = FindChildComponent<ToggleButton>("ToggleButton_Week");
            allBtn = FindChildComponent<ToggleButton>("ToggleButton_All");
            menuGroup.OnChange += OnChangeMenu;

            weekBtn.Label = Lang.GetValue(MoudleName.badRank, "thisWeek");
            allBtn.Label = Lang.GetValue(MoudleName.badRank, "all");

            normalRoot = FindChild("NormalRoot");
            noHaveRoot = FindChild("NoHaveRoot");
            tip1Label = FindChildComponent<UILabel>("Label_Tip1");
            tip2Label = FindChildComponent<UILabel>("Label_Tip2");
            tip1Label.text = Lang.GetValue(MoudleName.badRank, "goodLuckTip1");
            tip2Label.text = Lang.GetValue(MoudleName.badRank, "goodLuckTip2");

            AddChildMouseClickEvent("IconButton_Close", OnClose);
        }

        protected override void OnShow()
        {
            base.OnShow();

            // The list and both content roots start hidden. OnChangeMenu reveals the right ones
            // once data is ready.
            list.gameObject.SetActive(false);
            normalRoot.SetActive(false);
            noHaveRoot.SetActive(false);

            UpdateWanted();

            // Opening this window forces the current scene to Home.
            if (SceneManager.Instance.CurrentScene != SceneManager.SceneType.Home)
                SceneManager.Instance.CurrentScene = SceneManager.SceneType.Home;

            showComplete = false;
            receivceMsg = false;
            NetManager.SendMessage(new CSRankEnemy());
        }

        protected override void ShowComlete()
        {
            base.ShowComlete();

            showComplete = true;
            if (receivceMsg)
            {
                UpdateRankList();
            }
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            NotificationManager.Instance.Subscribe("SCRankEnemy", SCRankEnemy);
            NotificationManager.Instance.Subscribe("SCLaunchWanted", SCLaunchWanted);
            PlayerModelLocator.Instance.Subscribe("wanted", UpdateWanted);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCRankEnemy", SCRankEnemy);
            NotificationManager.Instance.UnSubscribe("SCLaunchWanted", SCLaunchWanted);
            PlayerModelLocator.Instance.UnSubscribe("wanted", UpdateWanted);
        }

        /// <summary>
        /// A null or empty list for the chosen tab shows the "no enemies" root instead of the
        /// normal one. A non-empty list activates the list and rebinds it to that tab's data.
        /// </summary>
        void OnChangeMenu()
        {
            switch (menuGroup.SelectIndex)
            {
                case 0:
                    if (thisWeekInfos == null || thisWeekInfos.Count == 0)
                    {
                        noHaveRoot.SetActive(true);
                        normalRoot.SetActive(false);
                    }
                    else
                    {
                        noHaveRoot.SetActive(false);
                        normalRoot.SetActive(true);
                        list.gameObject.SetActive(true);
                        needPlayItemAnim = false;
                        list.SetDataProvider<UIBadRankItem, MEnemyInfo>(thisWeekInfos);
                        needPlayItemAnim = false;
                    }
                    break;
                case 1:
                    if (allInfos == null || allInfos.Count == 0)
                    {
                        noHaveRoot.SetActive(true);
                        normalRoot.SetActive(false);
                    }
                    else
                    {
                        noHaveRoot.SetActive(false);
                        normalRoot.SetActive(true);
                        list.gameObject.SetActive(true);
                        needPlayItemAnim = false;
                        list.SetDataProvider<UIBadRankItem, MEnemyInfo>(allInfos);
                        needPlayItemAnim = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// A null message body is kept as a null reply, and UpdateRankList then clears both lists.
        /// </summary>
        void SCRankEnemy(MessageObject eb)
        {
            if (eb.MsgValue == null)
            {
                scRankEnemy = null;
            }
            else
            {
                scRankEnemy = eb.MsgValue as SCRankEnemy;
            }

            receivceMsg = true;
            if (showComplete)
            {
                UpdateRankList();
            }
        }

        void UpdateRankList()
        {
            if (scRankEnemy == null)
            {
                allInfos = null;
                thisWeekInfos = null;
            }
            else
            {
                allInfos = scRankEnemy.enemyInfoList;
                thisWeekInfos = new List<MEnemyInfo>();
                // The reply list is sorted in place by attackTimes, highest first: attack counts
                // 3, 7, 5 become 7, 5, 3. The weekly list is filled from the sorted list, so it
                // keeps the same order and holds the same MEnemyInfo objects.
                allInfos.Sort((left, right) =>
                {
                    return right.attackTimes.CompareTo(left.attackTimes);
                });
                foreach (MEnemyInfo item in allInfos)
                {
                    if (TimeUtils.IsThisWeek(item.lastAttackTime))
                    {
                        thisWeekInfos.Add(item);
                    }
                }
            }

            // When tab 0 is already selected, OnChangeMenu is called directly. Otherwise, setting
            // SelectIndex to 0 is left to reach OnChangeMenu through the group's OnChange handler.
            if (menuGroup.SelectIndex == 0)
            {
                OnChangeMenu();
            }
            else
            {
                menuGroup.SelectIndex = 0;
            }
        }

        void SCLaunchWanted(MessageObject eb)
        {
            SCLaunchWanted tmpSCLaunchWanted = eb.MsgValue as SCLaunchWanted;

            if (tmpSCLaunchWanted.result)
            {
                List<MEnemyInfo> l = null;
                switch (menuGroup.SelectIndex)
                {
                    case 0:
                        l = thisWeekInfos;
                        break;
                    case 1:
                        l = allInfos;
                        break;
                }

                // Only the list for the current tab is searched, by enemyId. Both lists share the
                // same MEnemyInfo objects, so setting isWanted here also marks the enemy in the
                // other tab's list. The row at the matching index is then refreshed.
                for (int i = 0, count = l.Count; i < count; ++i)
                {
                    MEnemyInfo item = l[i];
                    if (tmpSCLaunchWanted.targetId == item.enemyId)
                    {
                        item.isWanted = true;
                        list.UpdateData(item, i, false);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The selected row's name and enemyId are passed to FuncOpenManager to open the wanted
        /// flow.
        /// </summary>
        void OnChangeList()
        {
            MEnemyInfo info = list.SelectedData as MEnemyInfo;
            FuncOpenManager.Singleton.OpenWanted(info.name, info.enemyId);
        }

        /// <summary>
        /// The parameter is optional so the method can be called directly in OnShow and also used
        /// as the "wanted" change callback. The label shows the localized caption, a colon, and the
        /// player's current wanted count.
        /// </summary>
        void UpdateWanted(object value = null)
        {
            curTokenLabel.text = Lang.GetValue(MoudleName.badRank, "wanted") + "：" + PlayerModelLocator.Instance.wanted;
        }

        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }

        public override void Hide()
        {
            base.Hide();
        }
    }
}
