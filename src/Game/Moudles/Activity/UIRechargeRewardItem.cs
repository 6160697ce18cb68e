/*
 * Shows the recharge rebate tiers, one row per tier, and lets the player claim a reward that is
 * ready. UIRechargeRewardItem binds one MActivityRechargeInfo to a row. It fills a horizontal
 * table with reusable UIRechargeChildItem views, one for each nonzero bonus, and sets the row's
 * look from the tier's state. Clicking a row whose state is 1 sends the tier price to the server.
 * UIRechargeTargetItem is a single-label view, and WindowRechargeRule is a popup whose text is
 * built from three localized rule lines each time it opens.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.Manager;

namespace Assets.Scripts.Game.Moudles.Activity
{
	/// <summary>
	/// List row for one recharge tier; child bonus views are kept in items and reused across
	/// rebinds rather than rebuilt.
	/// </summary>
	class UIRechargeRewardItem : ListItem
	{
		private UILabel targetLabel;
		private UIScrollView scrollView;
		private UITable table;
		private List<UIRechargeChildItem> items;
		private UISprite itemBgSprite;
		private GameObject normalRoot;
		private GameObject finishRoot;
		private UIPanel finishPanel;
		private MActivityRechargeInfo rechargeInfo;
		
		private FrameAnimation rewardAnimation;

		/// <summary>
		/// True until the first OnData, so the drag-scroll component and the layer are set up only
		/// once per row instance.
		/// </summary>
		private bool init = true;

		public UIRechargeRewardItem()
			: base()
		{
            this.Load("Activity/RechargeRewardItem");
		}

		protected override void OnInitComponents()
		{
			base.OnInitComponents();

			this.targetLabel = this.FindChildComponent<UILabel>("Label_Target");
			this.scrollView = this.FindChildComponent<UIScrollView>("ScrollView");
			this.table = this.FindChildComponent<UITable>("Table");

			this.items = new List<UIRechargeChildItem>();

			this.itemBgSprite = this.FindChildComponent<UISprite>("Sprite_ItemBg");

			this.normalRoot = FindChild("Normal");
			this.finishRoot = FindChild("Finish");
			this.finishPanel = FindChildComponent<UIPanel>("Finish");

			this.rewardAnimation = this.FindChildComponent<FrameAnimation>("Sprite_Reward");

			UIView.AddMouseClickEvent(this.ViewRoot, OnItemClick);
		}

		protected override void OnData()
		{
			base.OnData();

			if (this.init)
			{
				this.init = false;
				// Lets dragging on the row itself scroll the inner bonus scroll view.
				UIDragScrollView dsv = this.ViewRoot.AddComponent<UIDragScrollView>();
				dsv.scrollView = this.scrollView;

                this.SetLayer(ParnetRenderQueue + 1);
			}

			this.rechargeInfo = this.Data as MActivityRechargeInfo;

			this.targetLabel.text = "NT$" + DataUtils.FormatRound(this.rechargeInfo.price);

			// index is shared by both loops: the second loop starts where the first stopped and
			// hides any pooled children past the current bonus count.
			int index = 0;
			int count = this.items.Count;
			int totalCount = (this.rechargeInfo.mActivityRechargeBonusInfo == null ? 0 : this.rechargeInfo.mActivityRechargeBonusInfo.Count);

			for (; index < totalCount; index++)
			{
				MActivityRechargeBonusInfo info = this.rechargeInfo.mActivityRechargeBonusInfo[index];

				// A bonus with type 0 or amount 0 gets no child view, but index still advances, so
				// later bonuses keep their list position.
				if (info.bonusType == 0 || info.bonusNumber == 0)
				{
					continue;
				}

				UIRechargeChildItem item;
				// Reuses a pooled child when one exists at this position and creates and parents a
				// new one only when the pool is too short.
				if (index < count)
				{
					item = this.items[index];
					this.items[index].IsActive = true;
				}
				else
				{
					item = new UIRechargeChildItem();
					item.SetParent(this.table.transform);
					this.items.Add(item);
				}

				item.SetData(index, info);
			}

			for (; index < count; index++)
			{
				this.items[index].IsActive = false;
			}

			this.table.repositionNow = true;
			// The scroll view is reset now and again after 0.1 s, so the second reset runs after
			// the table has had time to apply repositionNow and lay out the children.
			this.scrollView.ResetPosition();
            GameUtils.DelayExcute(0.1f, delegate { 
                this.scrollView.ResetPosition(); 
            });

			//条目是否可领取
            bool canGet = this.rechargeInfo.state == 1;
            this.itemBgSprite.spriteName = canGet ? "bg_inside5" : "bg_inside2";

            this.rewardAnimation.gameObject.SetActive(canGet);

			// State 2 marks a claimed tier: the finished overlay is shown and the normal content
			// is drawn gray.
			bool isFinish = this.rechargeInfo.state == 2;
			this.finishRoot.SetActive(isFinish);
			StyleManager.Singleton.SetButtonGray(this.normalRoot, isFinish);
		}

		protected override void OnItemClick(object sender, System.EventArgs e)
		{
			// Only a claimable tier (state 1) sends a request; clicks in any other state do
			// nothing.
			if (this.rechargeInfo.state != 1)
			{
				return;
			}

			CSRechargeRebateBonus msg = new CSRechargeRebateBonus();
			// The tier is identified to the server only by its price.
			msg.price = this.rechargeInfo.price;
			NetManager.SendMessage(msg);
		}
	}

	class UIRechargeChildItem : UIView
	{
		private UISprite moneySprite;
		private UILabel moneyCountLabel;
		private UILabel addLabel;

		public UIRechargeChildItem()
			: base()
		{
            this.Load("Activity/RechargeChildItem");
		}

		protected override void OnInitComponents()
		{
			base.OnInitComponents();

			this.moneySprite = this.FindChildComponent<UISprite>("Sprite_Money");
			this.moneyCountLabel = this.FindChildComponent<UILabel>("Label_MoneyCount");
			this.addLabel = this.FindChildComponent<UILabel>("Label_Add");
		}

		/// <summary>
		/// index is the bonus position in the tier, so the plus label is hidden on the first bonus
		/// and shown between later ones.
		/// </summary>
		public void SetData(int index, MActivityRechargeBonusInfo bonusInfo)
		{
			this.addLabel.gameObject.SetActive(index != 0);

			// The icon comes from the money type, and MakePixelPerfect resizes the sprite to its
			// native size, because icons can differ in size.
			this.moneySprite.spriteName = RewardManager.Singleton.GetSpriteByMoneyType((int)bonusInfo.bonusType);
			this.moneySprite.MakePixelPerfect();

			this.moneyCountLabel.text = DataUtils.FormatRound(bonusInfo.bonusNumber, false);
		}
	}

	class UIRechargeTargetItem : UIView
	{
		private UILabel targetLabel;

		public UIRechargeTargetItem() : base()
		{
            this.Load("Activity/RechargeTargetItem");
		}

		protected override void OnInitComponents()
		{
			base.OnInitComponents();

			this.targetLabel = this.FindChildComponent<UILabel>("Label_TargetMoney");
		}

		public void SetData(string data)
		{
			this.targetLabel.text = data;
		}
	}

    /// <summary>
    /// Rule popup; both the close icon and the confirm button only hide it.
    /// </summary>
    class WindowRechargeRule : TweenWindow
    {
        private UILabel contentLabel;

        public WindowRechargeRule()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            this.contentLabel = this.FindChildComponent<UILabel>("Label_Content");

            ToggleButton commitBtn = this.FindChildComponent<ToggleButton>("ToggleButton_Commit");
            commitBtn.Label = Lang.GetValue(MoudleName.common, "confirm");

            this.AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(commitBtn.gameObject, OnClose);
		}

		protected override void OnShow()
		{
			base.OnShow();

            // Rebuilt on every show, so the text follows the current language table.
            this.contentLabel.text = Lang.GetValue(MoudleName.activity, "rechargeRule1") + "\n" +
                Lang.GetValue(MoudleName.activity, "rechargeRule2") + "\n" +
                Lang.GetValue(MoudleName.activity, "rechargeRule3") + "\n";
		}

		private void OnClose(object sender, System.EventArgs e)
		{
			this.Hide();
		}
    }
}
