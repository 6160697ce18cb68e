/*
 * Offers a top-up when the player lacks a resource. OnShow reads an int mall type from Data, asks
 * MallManager for the matching lacking malls and shows the first one's title, and its price on the
 * buy button. Buying calls MallManager.Buy with that entry's chargeLevel; the window hides when
 * the SCBuyProductSucc notification arrives. The shop link hides this window and toggles the shop
 * view.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.UI;
using UnityEngine;
using Assets.Scripts.Game.Config;

namespace Assets.Scripts.Game.Moudles.Shop
{
    class WindowEngeryShort : TweenWindow
    {
        private UILabel energyLabel;
        private UISprite energySprite;
        private SimpleButton buyBtn;
        private MallTemplate mallTemplate;
        private Image image_ShopType;
        private int type;

        public WindowEngeryShort()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            energyLabel = FindChildComponent<UILabel>("Label_Engery");
            energySprite = FindChildComponent<UISprite>("Sprite_EngeryFlag");
            buyBtn = FindChildComponent<SimpleButton>("SimpleButton_Buy");
            SimpleButton btnShop = FindChildComponent<SimpleButton>("SimpleButton_More");
            image_ShopType = FindChildComponent<Image>("Image_ShopType");

            // The localised shop word is wrapped in NGUI bbcode tags; [u] underlines it.
            btnShop.Label = "[u]" + Lang.GetValue(MoudleName.menu, "shop") + "[-]";

            AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(buyBtn.gameObject, OnBuy);
            UIView.AddMouseClickEvent(btnShop.gameObject, OnShop);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // With no Data the window keeps what was displayed last time, including the previous
            // mallTemplate.
            if (Data == null)
            {
                return;
            }
            // Convert.ToInt32 accepts a boxed int or a numeric string, e.g. Data = 2 or "2" both
            // give type 2; a non-numeric string throws.
            type = System.Convert.ToInt32(Data);
            var mallsList = MallManager.Singleton.GetLackMallsByType(type);
            if (mallsList != null && mallsList.Count > 0)
            {
                // Only the first entry of the list is offered.
                mallTemplate = mallsList[0];
                energyLabel.gameObject.SetActive(true);
                energyLabel.text = "+" + mallTemplate.title;
                energySprite.gameObject.SetActive(true);
                buyBtn.isEnabled = true;
                buyBtn.Label = Lang.GetValue(MoudleName.shop, "moneytype") + mallTemplate.costRMB;
                InitShopUi(type);
            }
            else
            {
                // Clearing mallTemplate makes OnBuy return early, and the disabled button shows
                // "..." instead of a price.
                mallTemplate = null;
                energyLabel.gameObject.SetActive(false);
                energySprite.gameObject.SetActive(false);
                buyBtn.isEnabled = false;
                buyBtn.Label = "...";
            }
        }

        private void InitShopUi(int mallType)
        {
            image_ShopType.Source = ResourcePath.GetShopIamgeBg(mallType);
            energySprite.gameObject.SetActive(true);
            // Type 2 shows the gold icon and type 1 the energy icon; any other type keeps the
            // previous sprite name.
            if(mallType == 2)
            {
               
                energySprite.spriteName = "icon_gold";
            }
            else if(mallType == 1)
            {
                energySprite.spriteName = "icon_engery2";
            }
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            // Subscribed here and removed in OnDetachEvent, so a purchase success closes the
            // window only while it is attached.
            NotificationManager.Instance.Subscribe("SCBuyProductSucc", SCBuyProductSucc);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCBuyProductSucc", SCBuyProductSucc);
        }

        void OnBuy(object sender, System.EventArgs e)
        {
            if (mallTemplate == null) return;
            // No result is handled here; closing happens in SCBuyProductSucc.
            MallManager.Singleton.Buy(mallTemplate.chargeLevel);
        }

        void SCBuyProductSucc(MessageObject eb)
        {
            this.Hide();
        }

        void OnShop(object sender, System.EventArgs e)
        {
            this.Hide();
            WindowManager.ToggleView(2001
                );
        }

        private void OnClose(object sender, System.EventArgs e)
        {
            this.Hide();
        }
    }
}
