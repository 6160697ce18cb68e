/*
 * Popup offered when the player is short of pet snacks or love. The int MoneyType in Data selects
 * the mall product for that currency, whose icon, price and description are shown. The found
 * template is kept in a field so the buy button can purchase it by charge level, and any
 * purchase-success notification closes the window.
 */
using System;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using UnityEngine;

#region 点心或者爱心不足时的弹出面板
public class WindowLoveOrPetSnacksShort : TweenWindow
{
    private global::Assets.Scripts.Game.Widget.Image image_Icon;
    private UILabel label_Value;
    private UILabel label_Des;
    private IconButton iconButton_Buy;
    /// <summary>
    /// Set only by InitData when MallManager finds a product; OnBuy does nothing while it is null.
    /// </summary>
    private MallTemplate mallTemplate;
    private UILabel label_Cost;
    protected override void OnInitComponents()
    {
        base.OnInitComponents();
        image_Icon = this.FindChildComponent<global::Assets.Scripts.Game.Widget.Image>("Image_Icon");
        label_Value = this.FindChildComponent<UILabel>("Label_Value");
        label_Des = this.FindChildComponent<UILabel>("Label_Des");
        iconButton_Buy = this.FindChildComponent<IconButton>("IconButton_Buy");
        label_Cost = this.FindChildComponent<UILabel>("Label_Cost");
        AddChildMouseClickEvent("IconButton_Close", OnClose);
        UIView.AddMouseClickEvent(iconButton_Buy.gameObject, OnBuy);
    }

    protected override void OnAttachEvent()
    {
        base.OnAttachEvent();
        NotificationManager.Instance.Subscribe("SCBuyProductSucc", SCBuyProductSucc);
    }

    protected override void OnDetachEvent()
    {
        base.OnDetachEvent();
        NotificationManager.Instance.UnSubscribe("SCBuyProductSucc", SCBuyProductSucc);
    }

    /// <summary>
    /// Any product purchase closes the popup, not just the one it offered.
    /// </summary>
    private void SCBuyProductSucc(MessageObject eb)
    {
        Hide();
    }
    protected override void OnData()
    {
        base.OnData();
        if (Data == null)
        {
            return;
        }
        // Data is a boxed int, converted to RewardManager.MoneyType.
        object type = Data;
        InitData((RewardManager.MoneyType)(int)type);
    }

    private void OnBuy(object sender, EventArgs e)
    {
        if (mallTemplate == null)
        {
            return;
        }
        string chargeLevel = mallTemplate.chargeLevel;
        MallManager.Singleton.Buy(chargeLevel);
    }

    private void InitData(RewardManager.MoneyType type)
    {
        MallTemplate mallTemplate = MallManager.Singleton.GetMallByMoneyType((int)type);
        if (mallTemplate == null)
        {
            return;
        }
        // Stored before the display is filled, so OnBuy buys the product now shown.
        this.mallTemplate = mallTemplate;
        image_Icon.Source = ResourcePath.GetItemIcon(mallTemplate.iconId);
        image_Icon.Snap();

        label_Cost.text = Lang.GetValue(MoudleName.shop, "moneytype") + mallTemplate.costRMB;
        label_Des.text = mallTemplate.desc;
        // The displayed quantity is 1 for pet snacks and 3 for every other type.
        if (type == RewardManager.MoneyType.PetSnacks)
        {
            label_Value.text = "1";
        }
        else
        {
            label_Value.text = "3";
        }
    }

    private void OnClose(object sender, EventArgs e)
    {
        Hide();
    }

}
#endregion
