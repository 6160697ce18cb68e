/*
 * Shows the VIP purchase window: six localized description lines and a single buy button. Each
 * time it is shown, the window searches the mall for the VIP product and prints its price on the
 * button. The button is disabled if the player is already VIP. Buying goes through MallManager.
 * The window listens for the SCBuyProductSucc notification only while its events are attached, and
 * closes when that notification arrives.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Activity
{
    class WindowVIP:TweenWindow
    {
        ToggleButton toggleBtn;
        /// <summary>
        /// This field is set in OnShow and is not cleared there, so a show that finds no match
        /// keeps the template from an earlier show.
        /// </summary>
        MallTemplate mallTemplate;

        public WindowVIP()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            UILabel childTitleLabel = FindChildComponent<UILabel>("Label_ChildTitle");
            childTitleLabel.text = Lang.GetValue(MoudleName.activity, "taskVipChildTitle");

            SimpleLabel infoLabel1 = FindChildComponent<SimpleLabel>("SimpleLabel_Info1");
            SimpleLabel infoLabel2 = FindChildComponent<SimpleLabel>("SimpleLabel_Info2");
            SimpleLabel infoLabel3 = FindChildComponent<SimpleLabel>("SimpleLabel_Info3");
            SimpleLabel infoLabel4 = FindChildComponent<SimpleLabel>("SimpleLabel_Info4");
            SimpleLabel infoLabel5 = FindChildComponent<SimpleLabel>("SimpleLabel_Info5");
            SimpleLabel infoLabel6 = FindChildComponent<SimpleLabel>("SimpleLabel_Info6");
            infoLabel1.Content = Lang.GetValue(MoudleName.activity,"taskVipDesc1");
            infoLabel2.Content = Lang.GetValue(MoudleName.activity, "taskVipDesc2");
            infoLabel3.Content = Lang.GetValue(MoudleName.activity, "taskVipDesc3");
            infoLabel4.Content = Lang.GetValue(MoudleName.activity, "taskVipDesc4");
            infoLabel5.Content = Lang.GetValue(MoudleName.activity, "taskVipDesc5");
            infoLabel6.Content = Lang.GetValue(MoudleName.activity, "taskVipDesc6");

            toggleBtn = FindChildComponent<ToggleButton>("ToggleButton_Buy");
            UIView.AddMouseClickEvent(toggleBtn.gameObject, OnBuy);

            AddChildMouseClickEvent("IconButton_Close", OnClose);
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

        protected override void OnShow()
        {
            base.OnShow();

            // "..." stays on the button when no matching product is found. Otherwise it is
            // replaced by "$" plus the first mall-type-3 entry whose func is 1.
            toggleBtn.Label = "...";
            List<MallTemplate> mls = MallManager.Singleton.GetMallsByType(3);
            if (mls != null && mls.Count > 0)
            {
                foreach (MallTemplate item in mls)
                {
                    if (item.func == 1)
                    {
                        mallTemplate = item;
                        toggleBtn.Label = "$" + mallTemplate.costRMB;
                        break;
                    }
                }
            }

            // A player who is already VIP cannot press the buy button.
            toggleBtn.isEnabled = !Message.ModelLocator.PlayerModelLocator.Instance.vip;
        }

        void OnBuy(object sender, EventArgs e)
        {
            if (mallTemplate == null)
                return;
            // The purchase is identified by the product's chargeLevel. Nothing happens if no
            // product was found.
            MallManager.Singleton.Buy(mallTemplate.chargeLevel);
        }

        /// <summary>
        /// Any product-purchase success received while the window is attached closes it.
        /// </summary>
        void SCBuyProductSucc(MessageObject eb)
        {
            Hide();
        }

        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
