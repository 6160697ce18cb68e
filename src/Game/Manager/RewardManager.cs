/*
 * Maps reward money-type codes to sprite names and localized names, and sends reward lists to one
 * of three places: the receive window, the get-reward window, or one bubble per reward. The
 * manager is a lazily created singleton with no state of its own, and every method takes plain int
 * codes that it compares against MoneyType values. ShowEnergyAndGoldEffect chooses its path from
 * the current home state. On the wheel screen it hides all windows and sends a notification
 * carrying both amounts. Elsewhere it builds RewardData entries for the positive amounts and hands
 * them to ShowGetRewardTip.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Moudles.Reward;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Moudles.Home.HomeState;
using Assets.Scripts.Core.Manager;
namespace Assets.Scripts.Game.Manager
{
    class RewardManager
    {
        /// <summary>
        /// Built on the first read of Singleton and never cleared by this class, so one instance
        /// serves the whole run.
        /// </summary>
        static RewardManager instance;
        public static RewardManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new RewardManager();
                }
                return instance;
            }
        }
        /// <summary>
        /// Codes travel as ints, and some values such as 6 have no member. Both getters below
        /// return String.Empty for any code without a case.
        /// </summary>
        public enum MoneyType
        {
            goldofgift = 1,
            goldofcharge = 2,
            star = 3,
            energy = 4,
            shield = 5,
            Love = 7,
			PetSnacks = 8,
            Wanted = 9,
            Vip = 99
        }
        /// <summary>
        /// isNormal changes the result only for the two gold codes and for energy. For example,
        /// goldofcharge (2) with isNormal false gives "icon_gold2", while star gives "icon_star"
        /// either way.
        /// </summary>
        public String GetSpriteByMoneyType(int moneyType, bool isNormal = true)
        {
            switch (moneyType)
            {
                case (int)MoneyType.goldofgift:
                case (int)MoneyType.goldofcharge:
                    return isNormal ? "icon_gold" : "icon_gold2";
                case (int)MoneyType.star:
                    return "icon_star";
                case (int)MoneyType.energy:
                    return isNormal ? "icon_engery2" : "icon_engery4";
                case (int)MoneyType.shield:
                    return "icon_defense";
                case (int)MoneyType.Love:
                    return "icon_love";
                case (int)MoneyType.PetSnacks:
                    return "icon_pet";
                case (int)MoneyType.Wanted:
                    return "icon_wantedflag";
                case (int)MoneyType.Vip:
                    return "icon_card";
            }
            return String.Empty;
        }

        /// <summary>
        /// Both gold codes look up the same "gold" key, so gift gold and charge gold show the same
        /// name.
        /// </summary>
        public String GetNameByMoneyType(int moneyType)
        {
            switch (moneyType)
            {
                case (int)MoneyType.goldofgift:
                case (int)MoneyType.goldofcharge:
                    return Lang.GetValue(MoudleName.reward, "gold");
                case (int)MoneyType.star:
                    return Lang.GetValue(MoudleName.reward, "star");
                case (int)MoneyType.energy:
                    return Lang.GetValue(MoudleName.reward, "energy");
                case (int)MoneyType.shield:
                    return Lang.GetValue(MoudleName.reward, "shield");
                case (int)MoneyType.Love:
                    return Lang.GetValue(MoudleName.reward, "heart");
                case (int)MoneyType.PetSnacks:
                    return Lang.GetValue(MoudleName.reward, "petSnack");
                case (int)MoneyType.Wanted:
                    return Lang.GetValue(MoudleName.reward, "bounty");
                case (int)MoneyType.Vip:
                    return Lang.GetValue(MoudleName.reward, "vip");
            }
            return String.Empty;
        }
        /**
        * 
        * 打开领取奖励窗口
        * 
        */
        public void OpenReceiveReward(List<RewardData> rewards, Action callback)
        {
            // The callback is passed on to the window unchanged; this manager never calls it
            // itself.
            WindowReceiveReward.OpenReward(rewards, callback);
        }
        /// <summary>
        /// 打开获得道具的窗口
        /// </summary>
        public void OpenGetReward(List<RewardData> rewards, String activityName)
        {
            // The rewards and activityName are forwarded as view arguments to the get-reward
            // window toggle.
            WindowManager.ToggleView((int)WindowEnum.WindowGetReward, rewards, activityName);
        }

        /// <summary>
        /// 显示获得道具的窗口
        /// </summary>
        public void ShowGetRewardTip(List<RewardData> rewards)
        {
            // Shows one bubble per entry, in list order. Name and Count are joined with no
            // separator before being formatted into the "getTip" text, so name "Gold" with count
            // 50 passes "Gold50".
            foreach (RewardData reward in rewards)
            {
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.reward, "getTip", reward.Name + reward.Count));
            }
        }

        /// <summary>
        /// 奖励反馈 目前的体力、金币反馈
        /// </summary>
        public void ShowEnergyAndGoldEffect(int energyNum, int goldNum)
        {
            // On the wheel screen, the feedback is left to the listener of
            // "PlayEnergyAndGoldEffect". The amounts go out as given, including zero or negative
            // values.
            if (HomeState.CurrentType == HomeState.HomeStateType.HOME_WHEEL)
            {
                WindowManager.HideAllWindow();
                // 通知转盘界面播放动画
                NotificationManager.Instance.Notify("PlayEnergyAndGoldEffect", energyNum, goldNum);
            }
            else
            {
                // Off the wheel screen, only positive amounts become rewards. Energy is added
                // before gold, and gold uses the goldofgift code. With energy 0 and gold 0 the
                // list stays empty and no bubble appears.
                List<RewardData> rewards = new List<RewardData>();
                if (energyNum > 0)
                {
                    rewards.Add(new RewardData((int)MoneyType.energy, energyNum, String.Empty));
                }

                if (goldNum > 0)
                {
                    rewards.Add(new RewardData((int)MoneyType.goldofgift, goldNum, String.Empty));
                }
                if (rewards.Count > 0)
                {
                    ShowGetRewardTip(rewards);
                }
            }
        }
    }
}
