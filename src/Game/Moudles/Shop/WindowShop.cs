/*
 * Presents the in-game shop. WindowShop shows three tabs, and the selected tab decides which mall
 * category MallManager supplies to a scrolling list of ShopItem rows. Each row picks its energy,
 * coin or props layout from the template's mallType, slides in with a staggered tween, and on
 * click records whether the player was VIP before asking MallManager to buy by charge level. A
 * purchase-success notification makes the window redraw the matching row. A change of month-card
 * info opens view 2002 only when that purchase turned the player VIP. A row's detail link opens a
 * tips window that sizes its background to the description text.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Audio;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Shop
{
    #region 商店
    /// <summary>
    /// Tab window in which ToggleGroup index 0, 1 and 2 maps to mall types 1, 2 and 3; the same
    /// UIMoveList is refilled on each tab switch.
    /// </summary>
    public class WindowShop : TweenWindow
    {
        private ToggleGroup toggleGroup;
        private UIMoveList list;
        private UILabel label_DialogContent;
        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            toggleGroup = this.FindChildComponent<ToggleGroup>("ToggleGroup");
            SimpleButton[] btns = toggleGroup.GetComponentsInChildren<SimpleButton>();
            // Buttons are labelled by position, so the ToggleGroup prefab needs at least three
            // SimpleButtons in the order energy, gold, tools, and that order has to match the
            // cases in OnChange.
            btns[0].Label = Lang.GetValue(MoudleName.shop, "btnenergy");
            btns[1].Label = Lang.GetValue(MoudleName.shop, "btngold");
            btns[2].Label = Lang.GetValue(MoudleName.shop, "btntool");

            list = this.FindChildComponent<UIMoveList>("List");
            toggleGroup.OnChange += OnChange;
            AddChildMouseClickEvent("IconButton_Close", OnClose);

            label_DialogContent = this.FindChildComponent<UILabel>("Label_DialogContent");
            label_DialogContent.text = Lang.GetValue(MoudleName.shop, "half");
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            // Subscriptions are paired with the removals in OnDetachEvent, so the window reacts to
            // purchases and month-card changes only while attached; a subscription added here
            // needs a matching removal there.
            PlayerModelLocator.Instance.Subscribe("monthCardInfo", OnVipChanged);
            NotificationManager.Instance.Subscribe("SCBuyProductSucc", SCBuyProductSucc);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            PlayerModelLocator.Instance.UnSubscribe("monthCardInfo", OnVipChanged);
            NotificationManager.Instance.UnSubscribe("SCBuyProductSucc", SCBuyProductSucc);
        }

        protected override void ShowComlete()
        {
            base.ShowComlete();
            list.gameObject.SetActive(true);
            // Data, when given, is a 1-based tab number: opening with 3 selects index 2, the tools
            // tab, while no data opens the energy tab at index 0.
            int initIndex = 0;
            if (Data != null)
            {
                initIndex = (int)Data - 1;
            }
            toggleGroup.ResetSelectIndex();
            toggleGroup.SelectIndex = initIndex;
        }

        private void OnChange()
        {
            // Each case loads one mall type and assigns the row height ahead of SetDataProvider,
            // which builds the rows from the new data; tools rows use 185 instead of 160.
            switch (toggleGroup.SelectIndex)
            {
                case 0:
                    {
                        List<MallTemplate> list1 = MallManager.Singleton.GetMallsByType(1);
                        list.itemHeight = 160;
                        list.SetDataProvider<ShopItem, MallTemplate>(list1);
                    }
                    break;
                case 1:
                {
                        List<MallTemplate> list2 = MallManager.Singleton.GetMallsByType(2);
                        list.itemHeight = 160;
                        list.SetDataProvider<ShopItem, MallTemplate>(list2);
                    }
                    break;
                case 2:
                {
                        List<MallTemplate> list2 = MallManager.Singleton.GetMallsByType(3);
                        list.itemHeight = 185;
                        list.SetDataProvider<ShopItem, MallTemplate>(list2);
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles purchase success: MsgValue carries the bought charge level, which is matched
        /// against the shown templates so that only that row is redrawn.
        /// </summary>
        private void SCBuyProductSucc(MessageObject eb)
        {
            string chargeLevel = eb.MsgValue.ToString();
            int index = 0;

            AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.shop, false);

            MallTemplate mallTemplate;
            // index follows each entry's position in list.Datas, so the first template whose
            // chargeLevel matches is updated at its own slot; for example, a match on the third
            // entry calls UpdateData with index 2. If nothing matches, only the sound plays.
            foreach (object template in list.Datas)
            {
                mallTemplate = (MallTemplate)template;
                if (mallTemplate.chargeLevel == chargeLevel)
                {
                    list.UpdateData(mallTemplate, index, false);
                    break;
                }
                index++;
            }
        }
        /// <summary>
        /// beforeBuyVip is captured by a row's OnBuy just before buying, so the month-card view
        /// opens only on the change from non-VIP to VIP, not on every monthCardInfo update and not
        /// for a player who was already VIP.
        /// </summary>
        private void OnVipChanged(object value)
        {
            bool beforeBuyVip = MallManager.Singleton.beforeBuyVip;
            if (!beforeBuyVip && PlayerModelLocator.Instance.vip)
            {
                MMonthCardInfo mCardInfo = PlayerModelLocator.Instance.monthCardInfo;
                WindowManager.ToggleView(2002, mCardInfo);
            }
            
        }
        private void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
    #endregion

    #region 商店item
    /// <summary>
    /// List row for one MallTemplate; its energy, coin and props sub-panels start hidden, and
    /// OnData turns on only the one matching mallType 1, 2 or 3.
    /// </summary>
    class ShopItem : ListItem
    {
        private global::Assets.Scripts.Game.Widget.Image imageIcon;
        private SimpleButton simpleButton_Buy;
        private Transform coinContent;
        private Transform energyContent;
        private Transform propsContent;

        private UILabel label_EnergyValue;
        private UILabel label_CoinValue;
        private UILabel label_Name;

        private UILabel label_ItemLeft;
        private UILabel label_Detail;

        private Transform transformIconButton_Detail;


        public ShopItem()
        {
            // Loads the Shop/ShopItem prefab that OnInitComponents searches for its child
            // controls.
            Load("Shop/ShopItem");
        }
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            imageIcon = this.FindChildComponent<global::Assets.Scripts.Game.Widget.Image>("Image_CharIcon");
            simpleButton_Buy = this.FindChildComponent<SimpleButton>("SimpleButton_Buy");
            coinContent = this.FindChildComponent<Transform>("CoinContent");
            energyContent = this.FindChildComponent<Transform>("EnergyContent");
            propsContent = this.FindChildComponent<Transform>("PropsContent");

            coinContent.gameObject.SetActive(false);
            energyContent.gameObject.SetActive(false);
            propsContent.gameObject.SetActive(false);

            UIView.AddMouseClickEvent(simpleButton_Buy.gameObject, OnBuy);
            label_EnergyValue = this.FindChildComponent<UILabel>("Label_EnergyValue");
            label_CoinValue = this.FindChildComponent<UILabel>("Label_CoinValue");

            label_Name = this.FindChildComponent<UILabel>("Label_Name");
            label_ItemLeft = this.FindChildComponent<UILabel>("Label_ItemLeft");
            label_Detail = this.FindChildComponent<UILabel>("Label_Detail");
            // The [u] prefix is an NGUI BBCode tag that underlines the detail text; the same
            // object's transform is kept so OnDetail can place the tips window at its position.
            label_Detail.text = "[u]"+Lang.GetValue(MoudleName.shop, "labelDetail");
            transformIconButton_Detail = this.FindChildComponent<Transform>("Label_Detail");
            AddChildMouseClickEvent("Label_Detail", OnDetail);
        }

        private void OnDetail(object sender, EventArgs e)
        {
            MallTemplate mallTemplate = Data as MallTemplate;
            if (mallTemplate == null)
            {
                return;
            }
            string des = mallTemplate.desc;
            Vector3 pos = transformIconButton_Detail.position;
            // Passes the description and the link's world position as an object array, the shape
            // WindowUIShopItemDetailTips.OnShow unpacks by index.
            WindowManager.ToggleView(2006, new object[] { des, pos });
        }

        private void OnBuy(object sender, EventArgs e)
        {
            if (Data == null)
            {
                return;
            }
            MallTemplate mallTemplate = Data as MallTemplate;
            if (mallTemplate == null)
            {
                return;
            }
            // Records VIP status before the purchase so WindowShop.OnVipChanged can tell whether
            // this buy is what made the player VIP.
            MallManager.Singleton.beforeBuyVip = PlayerModelLocator.Instance.vip;
            MallManager.Singleton.Buy(mallTemplate.chargeLevel);
        }

        protected override void OnData()
        {
            base.OnData();
            if (Data == null)
            {
                return;
            }
            MallTemplate mallTemplate = Data as MallTemplate;
            if (mallTemplate == null)
            {
                return;
            }
            // Only one of the three sub-panels stays active; a mallType other than 1, 2 or 3
            // leaves all of them hidden.
            int type = mallTemplate.mallType;

            coinContent.gameObject.SetActive(type == 2);
            energyContent.gameObject.SetActive(type == 1);
            propsContent.gameObject.SetActive(type == 3);
            InitData(mallTemplate);

            // The row is hidden, then shown after a delay that grows with its position: item 0
            // starts at once and item 5 after 0.4 s. It then slides from x = 650 to x = 0 at its
            // own y over 0.3 s.
            IsActive = false;
            GameUtils.DelayExcute(0.08f * ItemIndex, delegate ()
            {
                IsActive = true;

                TweenPosition tp = ViewRoot.GetComponent<TweenPosition>();
                if (tp == null)
                {
                    tp = ViewRoot.AddComponent<TweenPosition>();
                }
                // tweenFactor is reset to 0 because an existing TweenPosition is reused; a tween
                // that had already finished would otherwise not replay from the start.
                tp.tweenFactor = 0;
                tp.duration = 0.3f;

                tp.from = new Vector3(650, LocalPostion.y);
                tp.to = new Vector3(0, LocalPostion.y);
                tp.enabled = true;
                tp.PlayForward();
            });
        }
        private void InitData(MallTemplate mallTemplate)
        {
            imageIcon.Source = ResourcePath.GetItemIcon(mallTemplate.iconId);
            // Props icons (mallType 3) are drawn at scale 1.14 and all others at 1; both branches
            // set the scale, so a row given new data never keeps an earlier one.
            imageIcon.transform.localScale = mallTemplate.mallType == 3 ? new Vector3(1.14f, 1.14f, 1.14f) : new Vector3(1f, 1f, 1f); 

            simpleButton_Buy.Label = Lang.GetValue(MoudleName.shop, "moneytype")+mallTemplate.costRMB;
            // Both value labels get the title run through DataUtils.SplitNum; only the one whose
            // panel OnData activated is visible.
            label_EnergyValue.text = DataUtils.SplitNum(mallTemplate.title);
            label_CoinValue.text = DataUtils.SplitNum(mallTemplate.title);
            label_Name.text = mallTemplate.title;
            // Only props rows show a remaining count.
            if (mallTemplate.mallType == 3)
            {
                InitProsItemsNum(mallTemplate);
            }
        }
        /// <summary>
        /// 初始化商城道具的剩余数量
        /// </summary>
        private void InitProsItemsNum(MallTemplate mallTemplate)
        {
            // func 1 marks the month card, which shows the days left according to the server
            // clock; any other props row shows how many the player holds, chosen by para1.
            if (mallTemplate.func == 1)
            {
                // 包月卡
                string daysStr = string.Empty;
                MMonthCardInfo monthCardInfo = PlayerModelLocator.Instance.monthCardInfo;

                string str = Lang.GetValue(MoudleName.shop, "leftDay");
                // With no month-card info, the text is formatted with zero days left.
                if (monthCardInfo == null)
                {
                    daysStr = string.Format(str, 0);
                }
                else
                {
                    long endTime = PlayerModelLocator.Instance.monthCardInfo.endTime;
                    long currentTime = TimeUtils.GetServerTimeStampNow;
                    daysStr = string.Format(str, TimeUtils.GetLeftDays(endTime, currentTime));
                }
                label_ItemLeft.text = daysStr; 
            }
            else
            {
                string str = Lang.GetValue(MoudleName.shop, "leftNum");
                // para1 values 7, 8 and 9 read banana, petSnacks and wanted from the player model;
                // any other value leaves label_ItemLeft with the text it already had.
                switch (mallTemplate.para1)
                {
                    case 7:
                        {
                            // 香蕉
                            label_ItemLeft.text = string.Format(str, PlayerModelLocator.Instance.banana);
                        }
                        break;
                    case 8:
                        {
                            // 点心
                            label_ItemLeft.text = string.Format(str, PlayerModelLocator.Instance.petSnacks);
                        }
                        break;
                    case 9:
                        {
                            // 爱心
                            label_ItemLeft.text = string.Format(str, PlayerModelLocator.Instance.wanted);
                        }
                        break;
                }
            }
        }

    }
    #endregion

    #region 商店item详细道具页面
    /// <summary>
    /// Tooltip window that receives an object[] of description and world position, and shows the
    /// text at that height with a background fitted to it.
    /// </summary>
    public class WindowUIShopItemDetailTips : UIWindow
    {
        private UILabel label_Detail;
        private Transform Trans_Content;
        private UISprite bgSprite;
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            label_Detail = this.FindChildComponent<UILabel>("Label_Detail");
            Trans_Content = this.FindChildComponent<Transform>("Trans_Content");
            bgSprite = this.FindChildComponent<UISprite>("Sprite_Bg");
            AddChildMouseClickEvent("Sprite_Block", OnClose);
        }

        protected override void OnShow() {

            base.OnShow ();

            // Without data there is nothing to show, so the window closes itself at once.
            if (Data == null ) {
                Hide ();
                return;
            }
            object[] load = (object[])Data;
            object des = load [0];
            Vector3 pos = (Vector3)load [1];

            // Layout runs in a coroutine so it can wait for frame ends between setting the text
            // and reading the label's size.
            StartCoroutine (Delay (pos, des.ToString ()));
        }
        System.Collections.IEnumerator Delay(Vector3 pos,string des)
        {
            // Only the y of the clicked link is used; x is fixed at 0.
            Trans_Content.position = new Vector3(0, pos.y);
            Trans_Content.gameObject.SetActive(true);
            label_Detail.overflowMethod = UILabel.Overflow.ResizeFreely;
            label_Detail.text = des;
            // Label and background are drawn at alpha 1/255 while the label is being sized, so the
            // intermediate sizes are not visible.
            label_Detail.alpha =1/ 255f;
            bgSprite.alpha = 1 / 255f;
            yield return new WaitForEndOfFrame();
            // ResizeFreely first gives the text's natural width. If that exceeds 420, the label
            // switches to ResizeHeight at width 420 so the text wraps and grows downward, and the
            // second frame wait lets the new height settle.
            if (label_Detail.width>420)
            {
                label_Detail.overflowMethod = UILabel.Overflow.ResizeHeight;
                label_Detail.width =420;
            }
            yield return new WaitForEndOfFrame();
            label_Detail.alpha = 1;
            bgSprite.alpha =1;
            // The background adds 50 to the width and 60 to the height: a 300 x 40 label gets a
            // 350 x 100 background.
            bgSprite.width = label_Detail.width + 50;
            bgSprite.height = label_Detail.height + 60;


        }

        private void RefreshBg()
        {

        }

        private void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
    #endregion 


}
