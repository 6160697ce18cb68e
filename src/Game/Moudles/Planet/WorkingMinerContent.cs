/*
 * Shows the miner-hire summary for the island in the centre of the planet list: its name, daily
 * output, five miner slots, and a red dot when the next miner is affordable. SetMinerWorkingData
 * is the entry point. It shows the panel only for built islands once the current island is at
 * least 3, remembers the id for the add button, and then fills the panel from the island's
 * dig-mine record. An island with all five miners hides the list and shows a single all-hired
 * sprite instead.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;
using WindowManager = Assets.Scripts.Core.World.WindowManager;

namespace Assets.Scripts.Game.Moudles.Planet
{
    internal class WorkingMinerContent : UIWindow
    {
        /// <summary>
        /// 岛屿名字
        /// </summary>
        private UILabel label_Name;

        /// <summary>
        /// 当前岛屿可获取金币(每天)
        /// </summary>
        private UILabel label_CanGet;

        /// <summary>
        /// 中间岛屿id
        /// </summary>
        private int centerIslandId;

        /// <summary>
        /// 矿工列表
        /// </summary>
        private GameObject workingListGo;

        /// <summary>
        /// 显示所有已被雇佣的矿工状态
        /// </summary>
        private UISprite sprite_All;

        /// <summary>
        /// 矿工列表
        /// </summary>
        private List<WorkingMinerItem> workingMinerItems = new List<WorkingMinerItem>();

        /// <summary>
        /// 可继续建造矿工红点
        /// </summary>
        private UISprite sprite_Red;

        public WorkingMinerContent(GameObject go)
        {
            ViewRoot = go;
        }

        /// <summary>
        /// Builds the five slot wrappers from children item0 to item4, wires the add button and
        /// registers it with UIMenuManager under its key. The red dot starts hidden.
        /// </summary>
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            for (int i = 0; i < 5; i++)
            {
                WorkingMinerItem workingMinerItem = new WorkingMinerItem(FindChild("item" + i));
                workingMinerItems.Add(workingMinerItem);
            }

            label_Name = FindChildComponent<UILabel>("Label_Name");

            label_CanGet = FindChildComponent<UILabel>("Label_CanGet");

            workingListGo = FindChild("WorkingList");

            sprite_All = FindChildComponent<UISprite>("Sprite_All");

            AddChildMouseClickEvent("IconButton_Add", OnAdd);

            sprite_Red = FindChildComponent<UISprite>("Sprite_Red");

            sprite_Red.gameObject.SetActive(false);

            UIMenuManager.Singleton.AddUI("btn_map_add_miner", new UIPointData(FindChild("IconButton_Add"), new Action<object, EventArgs>(OnAdd), 0, 0, true));
        }

        /// <summary>
        /// Passes the remembered centre island id, set by the last visible SetMinerWorkingData
        /// call, as the view argument.
        /// </summary>
        private void OnAdd(object sender, EventArgs e)
        {
            //打开增加矿工界面
            WindowManager.ToggleView(1402, centerIslandId);
        }

        public void SetMinerWorkingData(int islandId)
        {
            IslandTemplate islandTemplate = IsLandManager.Singleton.GetBuildIslandTemplate(islandId);
            if (islandTemplate != null)
            {
                label_Name.text = islandTemplate.name;
            }

            int currentIslandId = IsLandManager.Singleton.CurrentIsland.id;
            // For example, with current island 5, islands 1 to 4 show the panel. Island 5 or any
            // id ≤ 0 hides it, and no island shows it while the current island is below 3.
            if (islandId > 0 && islandId < currentIslandId && currentIslandId >= 3)
            {
                ViewRoot.gameObject.SetActive(true);

                MIslandDigMine mIslandDigMine = DigMineManager.Singleton.GetMIslandDigMineByIslandId(islandId);
                centerIslandId = islandId;
                SetData(mIslandDigMine);
            }
            else
            {
                ViewRoot.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the daily outputCoin of the given miner's template. When no template matches, such
        /// as miner id 0, it shows 0.
        /// </summary>
        private void InitGet(int islandId, int minerId)
        {
            int getOneDay = 0;

            DigMineTemplate digMineTemplate = DigMineManager.Singleton.GetDigMineTemplateByIslandIdAndMinerId(islandId, minerId);
            if (digMineTemplate != null)
            {
                getOneDay = digMineTemplate.outputCoin;
            }

            string canGetFormat = Lang.GetValue(MoudleName.island, "perDay");
            label_CanGet.text = string.Format(canGetFormat, DataUtils.SplitNum(getOneDay));
        }

        /// <summary>
        /// Expects a non-null record. With digMineId below 5, slots up to digMineId are employed
        /// and the rest cannot be employed. For example, digMineId 2 marks item0 and item1 employed
        /// and items 2–4 unavailable. An id of exactly 5 shows only the all-hired sprite; any other
        /// value leaves the panel unchanged.
        /// </summary>
        private void SetData(MIslandDigMine mIslandDigMine)
        {
            if (mIslandDigMine.digMineId < 5)
            {
                workingListGo.SetActive(true);
                sprite_All.gameObject.SetActive(false);

                InitGet(mIslandDigMine.isLandId, mIslandDigMine.digMineId);

                int lastMineId = mIslandDigMine.digMineId;
                for (int i = 0; i < 5; i++)
                {
                    int step = i + 1;
                    if (step <= lastMineId)
                    {
                        workingMinerItems[i].SetData(MinerStatus.Already_Employed);
                    }
                    else
                    {
                        workingMinerItems[i].SetData(MinerStatus.CanNot_Employed);
                    }
                }

                RefreshMinerRed(mIslandDigMine);
            }
            else if (mIslandDigMine.digMineId == 5)
            {
                workingListGo.SetActive(false);
                sprite_All.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 红点更新
        /// </summary>
        private void RefreshMinerRed(MIslandDigMine mIslandDigMine)
        {
            // Looks up the template for the next miner to hire (1 when none are hired). The dot is
            // shown when the player's total gold covers its costCoin. If there is no template, the
            // dot keeps its previous state.
            DigMineTemplate digMineTemplate = null;
            if (mIslandDigMine.digMineId != 0)
            {
                digMineTemplate = DigMineManager.Singleton.GetDigMineTemplateByIslandIdAndMinerId(mIslandDigMine.isLandId, mIslandDigMine.digMineId + 1);
            }
            else
            {
                digMineTemplate = DigMineManager.Singleton.GetDigMineTemplateByIslandIdAndMinerId(mIslandDigMine.isLandId, 1);
            }
            if (digMineTemplate != null)
            {
                if (Message.ModelLocator.PlayerModelLocator.Instance.totalGold >= digMineTemplate.costCoin)
                {
                    sprite_Red.gameObject.SetActive(true);
                }
                else
                {
                    sprite_Red.gameObject.SetActive(false);
                }
            }
        }
    }
}
