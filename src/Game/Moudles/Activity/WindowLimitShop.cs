/*
 * Shows the limited-time discount offer. Each show sends a CSActivity request, and all price,
 * reward and buy controls stay hidden until the SCLimitTimeDiscount reply arrives. That reply
 * picks the mall product, fills the rewards and prices, enables or greys the buy button, and
 * starts or reuses a named countdown. Buying goes through MallManager, and a SCBuyProductSucc
 * notification then disables the button.
 */
using System;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.Net;

namespace Assets.Scripts.Game.Moudles.Activity
{
    class WindowLimitShop : TweenWindow
    {
        ToggleButton buyBtn;
        UILabel timeLabel;
        UILabel goldRewardLabel;
        UILabel energyRewardLabel;
        UILabel nowPriceLabel;
        UILabel prePriceLabel;
        UILabel tipLabel;
        TimerClock timerClock;
        int activityType;//limitActivity = 3
        MallTemplate mallTemplate;

        public WindowLimitShop()
            : base()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            timeLabel = FindChildComponent<UILabel>("Label_Time");
            buyBtn = FindChildComponent<ToggleButton>("ToggleButton_Buy");
            buyBtn.Label = Lang.GetValue(MoudleName.activity, "limitBuy");
            goldRewardLabel = FindChildComponent<UILabel>("Label_RewardGold");
            energyRewardLabel = FindChildComponent<UILabel>("Label_RewardEnergy");
            nowPriceLabel = FindChildComponent<UILabel>("Label_NowPrice");
            prePriceLabel = FindChildComponent<UILabel>("Label_PrePrice");
            tipLabel = FindChildComponent<UILabel>("Label_Tip");
            tipLabel.text = Lang.GetValue(MoudleName.activity, "limitSale");
            buyBtn.gameObject.SetActive(false);
            goldRewardLabel.gameObject.SetActive(false);
            energyRewardLabel.gameObject.SetActive(false);
            nowPriceLabel.gameObject.SetActive(false);
            prePriceLabel.gameObject.SetActive(false);
            UIView.AddMouseClickEvent(buyBtn.gameObject, OnBuy);
            AddChildMouseClickEvent("IconButton_Close", OnClose);
            activityType = (int)ActivityManager.ActivityType.limitShop;
        }

        protected override void OnShow()
        {
            base.OnShow();
            CSActivity cs = new CSActivity();
            cs.type = activityType;
            NetManager.SendMessage(cs);
            // The time text is cleared so an old countdown or end message does not show while the
            // reply is pending.
            timeLabel.text = string.Empty;
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            NotificationManager.Instance.Subscribe("SCLimitTimeDiscount", SCLimitTimeDiscount);
            NotificationManager.Instance.Subscribe("SCBuyProductSucc", BuyProductSucc);
        }

        /// <summary>
        /// The timer lives in TimerManager beyond this window, so its callbacks must be removed
        /// here. Otherwise they would keep writing to this window's label after it closes.
        /// </summary>
        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCLimitTimeDiscount", SCLimitTimeDiscount);
            NotificationManager.Instance.UnSubscribe("SCBuyProductSucc", BuyProductSucc);
            if (timerClock != null)
            {
                timerClock.OnComplete -= OnCompleteActivity;
                timerClock.OnUpdate -= OnUpdaeActivity;
            }
        }

        /// <summary>
        /// The controls are revealed and the buy state is applied before the product check. If the
        /// product id has no mall template, the button shows but OnBuy ignores the click.
        /// </summary>
        void SCLimitTimeDiscount(MessageObject eb)
        {
            SCLimitTimeDiscount limitTimeDiscounts = eb.MsgValue as Message.SCLimitTimeDiscount;
            mallTemplate = MallManager.Singleton.GetMallTemplateById(limitTimeDiscounts.productId);
            buyBtn.gameObject.SetActive(true);
            goldRewardLabel.gameObject.SetActive(true);
            energyRewardLabel.gameObject.SetActive(true);
            nowPriceLabel.gameObject.SetActive(true);
            prePriceLabel.gameObject.SetActive(true);
            buyBtn.isEnabled = limitTimeDiscounts.isCanBuy;
            StyleManager.Singleton.SetButtonGray(buyBtn.gameObject, !limitTimeDiscounts.isCanBuy);
            if (mallTemplate == null)
            {
                return;
            }

            // para1 says which currency para2 holds. If it is energy, para2 is the energy reward
            // and para5 the gold; otherwise the two are swapped.
            if (mallTemplate.para1 == (int)RewardManager.MoneyType.energy)
            {
                energyRewardLabel.text = DataUtils.SplitNum(mallTemplate.para2);
                goldRewardLabel.text = DataUtils.SplitNum(mallTemplate.para5);
            }
            else
            {
                energyRewardLabel.text = DataUtils.SplitNum(mallTemplate.para5);
                goldRewardLabel.text = DataUtils.SplitNum(mallTemplate.para2);
            }
            nowPriceLabel.text = "$" + mallTemplate.costRMB;
            // "[s]" is NGUI's strike-through markup, so the old price is shown crossed out next to
            // the current one.
            prePriceLabel.text = "$[s]" + mallTemplate.primeCostRMB;

            // The countdown is looked up by a name built from the activity type. If the clock
            // already exists it is reused, and the fresh leftTime from the server is ignored. A
            // new clock converts leftTime from milliseconds to seconds, for example 90000 becomes
            // 90.
            string timeTag = "Clock_Activity" + activityType;
            timerClock = TimerManager.Instance.Get(timeTag);
            if (timerClock == null)
            {
                float time = limitTimeDiscounts.leftTime / 1000f;
                timerClock = TimerManager.Instance.Add(timeTag, time, -1, 1, 1000);
            }
            // Callbacks are attached only while time remains. An expired or missing clock shows
            // the end text at once.
            if (timerClock != null && timerClock.LeftTime > 0)
            {
                timerClock.OnComplete += OnCompleteActivity;
                timerClock.OnUpdate += OnUpdaeActivity;
            }
            else
            {
                OnCompleteActivity();
            }
        }

        void OnUpdaeActivity(float p)
        {
            timeLabel.text = timerClock.LeftTimeString;
        }

        void OnCompleteActivity()
        {
            timeLabel.text = Lang.GetValue(MoudleName.activity, "activityEnd");
        }

        /// <summary>
        /// The purchase is keyed by the template's chargeLevel, not by the product id.
        /// </summary>
        void OnBuy(object sender, EventArgs e)
        {
            if (mallTemplate == null)
            {
                return;
            }
            MallManager.Singleton.Buy(mallTemplate.chargeLevel);
        }

        void BuyProductSucc(MessageObject eb)
        {
            buyBtn.isEnabled = false;
            StyleManager.Singleton.SetButtonGray(buyBtn.gameObject, true);
        }

        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
