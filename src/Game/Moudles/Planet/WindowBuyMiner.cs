/*
 * Shows five hire slots for one island's miners and lets the player hire the next one. OnData
 * takes the island id from Data and looks up that island's hire record. It fills the two per-day
 * output labels from the current and next miner templates, then passes the record to SetData.
 * SetData builds a fresh record for each slot and gives each MinerItem a status. A MinerItem shows
 * its sprite and either a state sprite or a price coloured by whether totalGold covers it. On
 * click, a MinerItem in the hireable state sends a CSHireWorker message or opens the coin shop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Planet
{
    public class WindowBuyMiner : TweenWindow
    {
        /// <summary>
        /// Island id taken from the last OnData; used to build the slot records when the island has
        /// no hire record or its digMineId is 0.
        /// </summary>
        private int centerIslandId;
        private UILabel label_GetBefore;
        private UILabel label_GetAfter;

        /// <summary>
        /// Slot i is bound to child "item" + i and always shows miner id i + 1, so the list order
        /// matches the hire order.
        /// </summary>
        List<MinerItem> minerItems = new List<MinerItem>();
        public WindowBuyMiner()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            for (int i = 0; i < 5; i++)
            {
                MinerItem item = new MinerItem(FindChild("item" + i), i);
                minerItems.Add(item);
            }

            this.label_GetBefore = this.FindChildComponent<UILabel>("Label_GetBefore", null);
            this.label_GetAfter = this.FindChildComponent<UILabel>("Label_GetAfter", null);

            AddChildMouseClickEvent("Sprite_Hide", new EventHandler<EventArgs>(OnBgClose));
        }

        private void OnBgClose(object sender, EventArgs e)
        {
            Hide();
        }

        protected override void OnData()
        {
            base.OnData();

            // Without an island id the labels and slots keep whatever they showed before.
            if (Data == null)
                return;

            // Data must be a boxed int; any other boxed type makes this unboxing throw
            // InvalidCastException.
            int islandId = (int)Data;
            this.centerIslandId = islandId;
            // A missing record is treated as no miner hired; SetData below also handles null.
            var mIslandDigMine = DigMineManager.Singleton.GetMIslandDigMineByIslandId(islandId);

            if (mIslandDigMine != null)
                InitTopGetBeforeAndAfter(mIslandDigMine.isLandId, mIslandDigMine.digMineId);
            else
                InitTopGetBeforeAndAfter(islandId, 0);


            SetData(mIslandDigMine);
        }

        /// <summary>
        /// Works out the two per-day output figures. With minerId 0, "before" is 0 and "after" is
        /// the outputCoin of template 1. Otherwise "before" is the current template's outputCoin
        /// and "after" is the outputCoin of the template at its nextId. Example: minerId 2 with
        /// nextId 3 shows the outputs of templates 2 and 3. A lookup that returns null leaves its
        /// figure at 0.
        /// </summary>
        private void InitTopGetBeforeAndAfter(int islandId, int minerId)
        {
            int getBefore = 0;
            int getAfter = 0;
            if (minerId != 0)
            {
                var currentDigMine = DigMineManager.Singleton.GetDigMineTemplateByIslandIdAndMinerId(islandId, minerId);
                if (currentDigMine != null)
                {
                    getBefore = currentDigMine.outputCoin;
                    int nextId = currentDigMine.nextId;
                    var nextDigMine = DigMineManager.Singleton.GetDigMineTemplateByIslandIdAndMinerId(islandId, nextId);
                    if (nextDigMine != null)
                    {
                        getAfter = nextDigMine.outputCoin;
                    }
                }
            }
            else
            {
                getBefore = 0;
                var firstDigMine = DigMineManager.Singleton.GetDigMineTemplateByIslandIdAndMinerId(islandId, 1);
                if (firstDigMine != null)
                {
                    getAfter = firstDigMine.outputCoin;
                }
            }

            // Both labels use the same localized format string, with the number from
            // DataUtils.SplitNum as argument {0}.
            string label = Lang.GetValue(MoudleName.island, "perDay");
            label_GetBefore.text = string.Format(label, DataUtils.SplitNum(getBefore));
            label_GetAfter.text = string.Format(label, DataUtils.SplitNum(getAfter));
        }

        /// <summary>
        /// Gives every slot a status from the hired count. Slots up to the hired miner id are
        /// employed, the next slot is hireable, and the rest are locked.
        /// </summary>
        private void SetData(MIslandDigMine mIslandDigMine)
        {
            // With no record, or a record with digMineId 0, slot 0 (miner id 1) is the only
            // hireable slot and slots 1 to 4 (ids 2 to 5) are locked.
            if (mIslandDigMine == null || mIslandDigMine.digMineId == 0)
            {
                for (int i = 0; i < 5; i++)
                {
                    if (i == 0)
                    {
                        // The records here are built from centerIslandId because the incoming
                        // record may be null.
                        mIslandDigMine = new MIslandDigMine() { isLandId = centerIslandId, digMineId = i + 1 };
                        minerItems[i].SetData(MinerStatus.ToBe_Employed, mIslandDigMine);
                    }
                    else
                    {
                        mIslandDigMine = new MIslandDigMine() { isLandId = centerIslandId, digMineId = i + 1 };
                        minerItems[i].SetData(MinerStatus.CanNot_Employed, mIslandDigMine);
                    }
                }
                return;
            }

            int minerId = mIslandDigMine.digMineId;

            // Example with minerId 2: slots 0 and 1 (ids 1 and 2) are employed, slot 2 (id 3) is
            // hireable, and slots 3 and 4 (ids 4 and 5) are locked. With minerId 5 or more every
            // slot is employed and none is hireable.
            for (int i = 0; i < 5; i++)
            {
                int idx = i+1;
                // Each slot gets its own new record, so the MinerItems never share a reference and
                // the record passed in is left unmodified.
                MIslandDigMine temp = new MIslandDigMine() { isLandId = mIslandDigMine.isLandId, digMineId = idx };
                if (idx <= minerId)
                {
                    minerItems[i].SetData(MinerStatus.Already_Employed, temp);
                }
                else if (idx == (minerId + 1) && i < 5)
                {
                    minerItems[i].SetData(MinerStatus.ToBe_Employed, temp);
                }
                else if (idx > (minerId + 1) && i < 5)
                {
                    minerItems[i].SetData(MinerStatus.CanNot_Employed, temp);
                }
            }
        }
    }

    /// <summary>
    /// One hire slot bound to an existing child GameObject. It keeps the status, record and price
    /// from its last SetData, and its click handler reads them.
    /// </summary>
    class MinerItem : UIView
    {
        private UISprite sprite_Miner;
        private UISprite sprite_State;
        private UIPlus label_Price;

        private MIslandDigMine mIslandDigMine;
        private MinerStatus minerStatus;
        /// <summary>
        /// Set only in the hireable branch of SetData when a template is found; otherwise it keeps
        /// its earlier value, which starts at 0.
        /// </summary>
        private int buyMinerCost;
        private MinerColorGrayControl colorGrayControl;
        private int itemIndex;

        public MinerItem(GameObject go, int itemIndex)
        {
            this.itemIndex = itemIndex;
            ViewRoot = go;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            this.sprite_Miner = this.FindChildComponent<UISprite>("Sprite_Miner", null);
            this.sprite_State = this.FindChildComponent<UISprite>("Sprite_State", null);
            this.label_Price = this.FindChildComponent<UIPlus>("Label_Price", null);
            this.colorGrayControl = this.FindChildComponent<MinerColorGrayControl>("Sprite_Miner", null);

            AddMouseClickEvent(sprite_Miner.gameObject, new EventHandler<EventArgs>(this.OnItemClick));

            // Also registers the miner sprite with UIMenuManager under "btn_select_miner" plus the
            // slot index (btn_select_miner0 to btn_select_miner4), using the same click handler.
            Assets.Scripts.Game.Manager.UIMenuManager.Singleton.AddUI("btn_select_miner" + itemIndex, new UIPointData(sprite_Miner.gameObject, OnItemClick));
        }

        private void OnItemClick(object sender, EventArgs e)
        {
            // A click that GameUtils.isFastDoubleClick(500) reports as a fast repeat is ignored.
            if (GameUtils.isFastDoubleClick(500))
                return;

            // Only a hireable slot reacts to clicks; employed and locked slots do nothing.
            if (minerStatus == MinerStatus.ToBe_Employed)
            {
                int totalGold = PlayerModelLocator.Instance.totalGold;
                // Compares against the cost stored by the last SetData. If gold covers it, the
                // hire message carries only the island id and no miner id; otherwise the shop
                // window is toggled on the Coin mall type.
                bool isEnough = totalGold >= buyMinerCost ? true : false;
                if (isEnough)
                {
                    CSHireWorker csMsg = new CSHireWorker();
                    csMsg.isLandId = mIslandDigMine.isLandId;
                    NetManager.SendMessage(csMsg);
                }
                else
                {
                    WindowManager.ToggleView((int)WindowEnum.WindowShop, MallType.Coin);
                }

                return;
            }
        }

        public void SetData(MinerStatus minerStatus, MIslandDigMine mIslandDigMine)
        {
            // A null record leaves the previous status, record and display unchanged.
            if (mIslandDigMine == null)
                return;

            this.minerStatus = minerStatus;
            this.mIslandDigMine = mIslandDigMine;

            switch (minerStatus)
            {
                case MinerStatus.Already_Employed:
                    sprite_Miner.gameObject.SetActive(true);
                    colorGrayControl.IsEnabled = true;
                    // The sprite name is the prefix plus the miner id, e.g. id 3 gives "pig3".
                    sprite_Miner.spriteName = "pig" + mIslandDigMine.digMineId;
                    sprite_State.gameObject.SetActive(true);
                    label_Price.gameObject.SetActive(false);
                    break;
                case MinerStatus.ToBe_Employed:
                    sprite_Miner.gameObject.SetActive(true);
                    colorGrayControl.IsEnabled = true;
                    sprite_Miner.spriteName = "pig" + mIslandDigMine.digMineId;
                    sprite_State.gameObject.SetActive(false);
                    label_Price.gameObject.SetActive(true);

                    var currentDigMine = DigMineManager.Singleton.GetDigMineTemplateByIslandIdAndMinerId(mIslandDigMine.isLandId, mIslandDigMine.digMineId);
                    if (currentDigMine != null)
                    {
                        label_Price.Text = string.Empty + DataUtils.SplitNum(currentDigMine.costCoin);
                        buyMinerCost = currentDigMine.costCoin;
                        // The colour reflects gold at the time SetData runs. Example: cost 5000
                        // with 4999 gold gives the inactive style, and 5000 gold gives the active
                        // one.
                        if (PlayerModelLocator.Instance.totalGold < currentDigMine.costCoin)
                        {
                            label_Price.Color = CSS.Styles.LABEL_INACTIVE_STYLE;
                        }
                        else
                        {
                            label_Price.Color = CSS.Styles.LABEL_ACTIVE_STYLE;
                        }
                    }
                    break;
                case MinerStatus.CanNot_Employed:
                    sprite_Miner.gameObject.SetActive(true);
                    // A locked slot stays visible but with the colour control disabled, and its
                    // sprite name is not set here.
                    colorGrayControl.IsEnabled = false;
                    sprite_State.gameObject.SetActive(false);
                    label_Price.gameObject.SetActive(false);
                    break;
                default:
                    break;
            }
        }
    }
}
