/*
 * Shows a shortfall popup. Given a MallType as its data, WindowLack fills its list with
 * MallManager's lack products for that type and sets an NPC image for it. Each LackShopItem row
 * selects its coin, energy or month-card panel by mallType, slides in with a staggered tween, and
 * buys by charge level after recording the player's VIP status. A purchase-success notification
 * only plays the shop sound here, and the underlined shop label opens view 2001.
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

#region 商店 -- 种类不足

/// <summary>
/// Window opened with an int MallType as Data; the same value picks both the product list and the
/// NPC background texture.
/// </summary>
public class WindowLack : TweenWindow
{
    private ToggleGroup toggleGroup;
    private UIMoveList list;
    private UILabel label_GoShop;

    private UISprite sprite_Title;
    private global::Assets.Scripts.Game.Widget.Image texture_NPC;
    protected override void OnInitComponents()
    {
        base.OnInitComponents();
        sprite_Title = this.FindChildComponent<UISprite>("Sprite_Title");
        label_GoShop = this.FindChildComponent<UILabel>("Label_GoShop");
        texture_NPC = this.FindChildComponent<global::Assets.Scripts.Game.Widget.Image>("Texture_NPC");
        // The [u] tag underlines the localized shop label, which is the click target for OnShop.
        label_GoShop.text = "[u]" + Lang.GetValue(MoudleName.menu, "shop");
        list = this.FindChildComponent<UIMoveList>("List");
        AddChildMouseClickEvent("IconButton_Close", OnClose);
        AddChildMouseClickEvent("Label_GoShop", OnShop);
    }

    protected override void OnAttachEvent()
    {
        base.OnAttachEvent();
        // Subscribed and unsubscribed in pairs, so the purchase sound plays only while this window
        // is attached.
        NotificationManager.Instance.Subscribe("SCBuyProductSucc", SCBuyProductSucc);
    }

    protected override void OnDetachEvent()
    {
        base.OnDetachEvent();
        NotificationManager.Instance.UnSubscribe("SCBuyProductSucc", SCBuyProductSucc);
    }


    private void SCBuyProductSucc(MessageObject eb)
    {
        string chargeLevel = eb.MsgValue.ToString();

        AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.shop, false);
    }

    private void OnShop(object sender, EventArgs e)
    {
        WindowManager.ToggleView(2001, null);
    }

    private void OnClose(object sender, EventArgs e)
    {
        Hide();
    }

    protected override void ShowComlete()
    {
        base.ShowComlete();
        list.gameObject.SetActive(true);
        // Without data the list is shown but is not refilled.
        if (Data == null)
        {
            return;
        }
        MallType mallType = (MallType)(int)Data;
        OnInitData(mallType);
    }

    private void OnInitData(MallType type)
    {
        // The same int drives both the product lookup and the background image lookup.
        List<MallTemplate> list2 = MallManager.Singleton.GetLackMallsByType((int)type);

        list.SetDataProvider<LackShopItem, MallTemplate>(list2);

        texture_NPC.Source = ResourcePath.GetShopIamgeBg((int)type);

    }

    #region 商店item
    /// <summary>
    /// Row for one lack product; unlike ShopItem, mallType 3 shows a month-card panel instead of a
    /// props panel, and the row has no detail link.
    /// </summary>
    class LackShopItem : ListItem
    {
        private global::Assets.Scripts.Game.Widget.Image imageIcon;
        private SimpleButton simpleButton_Buy;
        private Transform coinContent;
        private Transform energyContent;
        private Transform monthCardContent;
        private UILabel label_EnergyValue;
        private UILabel label_CoinValue;
        private UILabel label_MothCardValue;
        private UILabel label_Day;
        private UILabel label_HourValue;
        private UILabel label_Hour;
        public LackShopItem()
        {
            Load("Shop/LackShopItem");
        }
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            imageIcon = this.FindChildComponent<global::Assets.Scripts.Game.Widget.Image>("Image_CharIcon");
            simpleButton_Buy = this.FindChildComponent<SimpleButton>("SimpleButton_Buy");
            coinContent = this.FindChildComponent<Transform>("CoinContent");
            energyContent = this.FindChildComponent<Transform>("EnergyContent");
            monthCardContent = this.FindChildComponent<Transform>("MonthCardContent");
            label_MothCardValue = this.FindChildComponent<UILabel>("Label_MothCardValue");
            label_Day = this.FindChildComponent<UILabel>("Label_Day");
            label_HourValue = this.FindChildComponent<UILabel>("Label_HourValue");
            label_Hour = this.FindChildComponent<UILabel>("Label_Hour");
            // All three panels start hidden; OnData turns on only the one for the row's mallType.
            coinContent.gameObject.SetActive(false);
            energyContent.gameObject.SetActive(false);
            monthCardContent.gameObject.SetActive(false);
            UIView.AddMouseClickEvent(simpleButton_Buy.gameObject, OnBuy);
            label_EnergyValue = this.FindChildComponent<UILabel>("Label_EnergyValue");
            label_CoinValue = this.FindChildComponent<UILabel>("Label_CoinValue");

        }
        private void OnBuy (object sender, EventArgs e)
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

            // Captures VIP status before buying, as ShopItem.OnBuy does; WindowShop.OnVipChanged
            // reads this value later.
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
            int type = mallTemplate.mallType;

            coinContent.gameObject.SetActive(type == 2);
            energyContent.gameObject.SetActive(type == 1);
            monthCardContent.gameObject.SetActive(type == 3);
            InitData(mallTemplate);

            // Same entrance as ShopItem: the row is hidden, then after 0.08 s times its index it
            // slides from x = 650 to 0 over 0.3 s, and setting tweenFactor to 0 restarts a reused
            // tween.
            IsActive = false;

            GameUtils.DelayExcute(0.08f * ItemIndex, delegate ()
            {
                IsActive = true;

                TweenPosition tp = ViewRoot.GetComponent<TweenPosition>();
                if (tp == null)
                {
                    tp = ViewRoot.AddComponent<TweenPosition>();
                }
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
            simpleButton_Buy.Label = Lang.GetValue(MoudleName.shop, "moneytype") + mallTemplate.costRMB;
            label_EnergyValue.text = DataUtils.SplitNum(mallTemplate.title);
            label_CoinValue.text = DataUtils.SplitNum(mallTemplate.title);
            // Month-card and VIP restore figures are filled on every row, whatever its mallType,
            // from the type-1 month card template and the role restore template; only the
            // month-card panel shows them. For example, a template with days 30 formats the perDay
            // text with 30.
            MonthCardTemplate monthCardTemplate = MonthCardManager.singleTon.GetMonthCardTemplateByType(1);
            label_MothCardValue.text = monthCardTemplate.energy.ToString();
            label_Day.text = string.Format(Lang.GetValue(MoudleName.shop, "perDay"), monthCardTemplate.days);
            RestoreTemplate restoreTemplate = RoleManager.Singleton.GetRestoreTemplate();
            label_HourValue.text = restoreTemplate.energyVIPRestoreValue.ToString();
            label_Hour.text = Lang.GetValue(MoudleName.shop, "perHour");
        }
    }
    #endregion
}

#endregion
