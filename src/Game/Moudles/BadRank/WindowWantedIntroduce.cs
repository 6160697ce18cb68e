/*
 * Explains the wanted feature with localized text and offers a purchase. OnShow looks through the
 * type 3 mall entries for the one whose para1 is 9 and puts its price on the get button. Clicking
 * the button buys that entry through MallManager. The window hides itself when an
 * "SCBuyProductSucc" notification arrives, which it listens for between attach and detach.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.BadRank
{
    class WindowWantedIntroduce : TweenWindow
    {
        private ToggleButton getBtn;
        private MallTemplate mallTemplate;
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            UILabel descTitle = FindChildComponent<UILabel>("Label_ChildTitle");
            UILabel desc1 = FindChildComponent<UILabel>("Label_Desc1");
            UILabel desc2 = FindChildComponent<UILabel>("Label_Desc2");
            getBtn = FindChildComponent<ToggleButton>("ToggleButton_Get");

            descTitle.text = Lang.GetValue(MoudleName.badRank,"wantedIntroduce");
            desc1.text = Lang.GetValue(MoudleName.badRank,"wantedDesc1");
            desc2.text = Lang.GetValue(MoudleName.badRank,"wantedDesc2");

            UIView.AddMouseClickEvent(getBtn.gameObject, OnShop);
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
            // If no entry matches, the button keeps the "..." label. OnShop then returns early
            // unless an earlier show had already stored a template, because mallTemplate is only
            // ever assigned, never cleared.
            bool isEable = true;
            getBtn.Label = "...";
            List<MallTemplate> list = MallManager.Singleton.GetMallsByType(3);
            if (list != null && list.Count > 0)
            {
                foreach (MallTemplate item in list)
                {
                    if (item.para1 == 9)
                    {
                        mallTemplate = item;
                        isEable = true;
                        // A costRMB of 4.99 gives the label "$4.99".
                        getBtn.Label = "$" + mallTemplate.costRMB;
                        break;
                    }
                }
            }
            getBtn.isEnabled = isEable;
            StyleManager.Singleton.SetButtonGray(getBtn.gameObject, !isEable);
        }

        private void OnShop(object sender, EventArgs e)
        {
            if (mallTemplate == null)
            {
                return;
            }
            // The purchase is identified by the entry's chargeLevel, not by the template itself.
            MallManager.Singleton.Buy(mallTemplate.chargeLevel);

        }
        /// <summary>
        /// Hides on any purchase-success notification, without checking which product was bought.
        /// </summary>
        private void SCBuyProductSucc(MessageObject eb)
        {
            Hide();
        }

        private void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
