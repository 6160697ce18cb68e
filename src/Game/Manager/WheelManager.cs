/*
 * Looks up wheel entries in the Wheel template and turns an entry's event and reward type into an
 * icon name and a label. It also gates spins on the player's energy and plays the home top bar's
 * gold, shield and star animations. The template is fetched again on every access. When energy is
 * zero or less, UseEngery returns false and starts a window flow. Without a Facebook connection it
 * opens the multiple-loves window with OpenEnergyShort as its argument. With one, it subscribes
 * once to "SCUpdateRedTips", requests red-tip type 4, and on the reply either opens friends or
 * falls back to OpenEnergyShort. Each Refresh method stores the inverse of its flag in
 * WheelModelLocator.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using UnityEngine;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Moudles.Home.HomeState;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
namespace Assets.Scripts.Game.Manager
{
    class WheelManager
    {
        static WheelManager instance;
        /// <summary>
        /// These values match the int eventType stored in WheelTemplate; the icon and label methods
        /// switch on them.
        /// </summary>
        public enum WheelEventType
        {
            get_reward = 1, /*获得道具*/
            get_starGold = 2, /*获得金币星*/
            trigget_attack = 3,/*触发攻击*/
            trigget_steal = 4/*触发金币偷取*/
        }

        public static WheelManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new WheelManager(); 
                }
                return instance;
            }
        }

        private Wheel wheel
        {
            get
            {
                return TemplateManager.GetTemplate<Wheel>();
            }

        }

        #region GetData
        /// <summary>
        /// Linear scan that returns the first entry matching both ids, or null when none matches.
        /// </summary>
        public WheelTemplate GetWheelTemplate(Int32 wheelId, Int32 mapId)
        {
            foreach (WheelTemplate item in wheel.wheeloTmpls)
            {
                if (item.wheelId == wheelId && item.mapId == mapId)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Linear scan on id alone; returns the first match or null.
        /// </summary>
        public WheelTemplate GetWheelTemplate(Int32 id)
        {
            foreach (WheelTemplate item in wheel.wheeloTmpls)
            {
                if (item.id == id)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// 获取该场景（mapId）的转盘内容
        /// </summary>
        /// <param name="mapId"></param>
        /// <returns></returns>
        public List<WheelTemplate> GetWheelTemplateList(Int32 mapId)
        {
            // Builds a new list on each call and sorts it by wheelId ascending. For example,
            // wheelIds 3, 1, 2 for one map come back as 1, 2, 3. List.Sort does not keep the order
            // of equal wheelIds.
            List<WheelTemplate> resultList = new List<WheelTemplate>();
            foreach (WheelTemplate item in wheel.wheeloTmpls)
            {
                if (item.mapId == mapId)
                {
                    resultList.Add(item);
                }
            }
            resultList.Sort((left, right) => left.wheelId.CompareTo(right.wheelId));
            return resultList;
        }

        public BaseTemplate GetBaseTemplate()
        {
            // Only the first base template is used; null when the list is empty.
            if (wheel.baseTmpls.Count > 0)
                return wheel.baseTmpls[0];
            return null;
        }
        #endregion

        #region LogicData 

        /// <summary>
        /// Gets the sprite by reward type.
        /// </summary>
        /// <returns>The sprite by reward type.</returns>
        /// <param name="wheelTemplate">Wheel template.</param>
        public String GetSpriteByRewardType(WheelTemplate wheelTemplate)
        {
            Int32 eventType = wheelTemplate.eventType;
            Int32 rewardType = wheelTemplate.rewardType;
            // Icons exist only for attack, steal, and get_reward with energy or shield. Gold
            // rewards, get_starGold and unknown event types give String.Empty. The energy icon
            // here is "icon_engery", not the one RewardManager returns.
            switch (eventType)
            {
                case (int)WheelEventType.trigget_attack:
                    return "icon_attack";
                case (int)WheelEventType.trigget_steal:
                    return "icon_steal";
                case (int)WheelEventType.get_reward:
                    if (rewardType == (int)RewardManager.MoneyType.energy)
                        return "icon_engery";
                else if (rewardType == (int)RewardManager.MoneyType.shield)
                        return "icon_defense";
                    return String.Empty;
                case (int)WheelEventType.get_starGold:
                    return String.Empty;
            }
            return String.Empty;
       }

        public String GetEventNameByRewardType(WheelTemplate wheelTemplate)
        {
            Int32 eventType = wheelTemplate.eventType;
            Int32 rewardType = wheelTemplate.rewardType;
            // For get_reward, energy and shield get a localized word, either gold code gets its
            // rewardCount formatted by DataUtils.FormatRound, and any other reward type gets
            // empty. get_starGold puts "x" before the formatted count.
            switch (eventType)
            {
                case (int)WheelEventType.trigget_attack:
                    return Lang.GetValue(MoudleName.wheel, "attack");
                case (int)WheelEventType.trigget_steal:
                    return Lang.GetValue(MoudleName.wheel, "steal");
                case (int)WheelEventType.get_reward:
                    if (rewardType == (int)RewardManager.MoneyType.energy)
                        return Lang.GetValue(MoudleName.wheel, "energy");
                else if (rewardType == (int)RewardManager.MoneyType.shield)
                        return Lang.GetValue(MoudleName.wheel, "shield");
                if (rewardType == (int)RewardManager.MoneyType.goldofgift || rewardType == (int)RewardManager.MoneyType.goldofcharge)
                    return DataUtils.FormatRound(wheelTemplate.rewardCount, true, 0);
                    return String.Empty;
                case (int)WheelEventType.get_starGold:
                    return "x" + DataUtils.FormatRound(wheelTemplate.rewardCount, true, 0);
            }
            return String.Empty;
        }
        public Boolean UseEngery()
        {
            // Energy at or below zero blocks the spin. The false result tells the caller to stop,
            // and the windows below open as a side effect.
            if (PlayerModelLocator.Instance.energy <= 0)
            {
                if (PlayerModelLocator.Instance.wasConnectedFB == false)
                {
                    WindowManager.ToggleView((int)WindowEnum.WindowMultipleLoves, new Action(OpenEnergyShort));
                }
                else 
                {
                    // Subscribes before sending the request, so the reply cannot arrive before a
                    // handler exists.
                    NotificationManager.Instance.Subscribe("SCUpdateRedTips", SCUpdateRedTips);
                    RedTipsManager.Singleton.SendRedTipsMessage(4);
                }
                return false;
            }
            return true;
        }
        void OpenEnergyShort()
        {
            // Red-tip type 12 info whose times is not -1 opens the limit shop. Missing info or -1
            // opens the lack window for energy.
            MRedTipsInfo mRInfo = RedTipsManager.Singleton.GetMRedTipsInfoByType(12);
            if (mRInfo != null && mRInfo.times != -1)
            {
                WindowManager.ShowWindow((int)WindowEnum.WindowLimitShopActivity, null);
            }
            else
            {
                WindowManager.ToggleView((int)WindowEnum.WindowLack, MallType.Energy);
            }
        }

        void SCUpdateRedTips(Core.Manager.MessageObject eb)
        {
            // Unsubscribes first, so each subscription made in UseEngery is handled once.
            NotificationManager.Instance.UnSubscribe("SCUpdateRedTips", SCUpdateRedTips);
            MRedTipsInfo mRInfo = RedTipsManager.Singleton.GetMRedTipsInfoByType(4);
            // times above 0 opens friends. Missing info, 0 or a negative count falls back to
            // OpenEnergyShort.
            if (mRInfo != null && mRInfo.times > 0)
            {
                FuncOpenManager.Singleton.OpenFriends();
            }
            else 
            {
                OpenEnergyShort();
            }
        }
        #endregion

        public void RefreshHomeGold(Boolean refresh)
        {
            // Stores the inverse: refresh true sets IsGetGold false and plays the gold animation,
            // while false only sets the flag true.
            WheelModelLocator.Instance.IsGetGold = !refresh;
            
            if (refresh)
            {
                // Requires the HOME_WHEEL UI element to be a FaceHome. Otherwise the as-cast
                // yields null and the next line throws.
                FaceHome faceHome = FaceUIManager.Instance.GetUIElement((int)HomeState.HomeStateType.HOME_WHEEL) as FaceHome;
                faceHome.faceTop.PlayGold();
            }
        }

        public void RefreshHomeShield(Boolean refresh)
        {
            // Same inverse-flag pattern as RefreshHomeGold, for IsGetDefense and the defense
            // animation.
            WheelModelLocator.Instance.IsGetDefense = !refresh;

            if (refresh)
            {
                FaceHome faceHome = FaceUIManager.Instance.GetUIElement((int)HomeState.HomeStateType.HOME_WHEEL) as FaceHome;
                faceHome.faceTop.PlayDefense();
            }
        }

        public void RefreshHomeStar(Boolean refresh)
        {
            // Same inverse-flag pattern as RefreshHomeGold, for IsGetStar and the star animation.
            WheelModelLocator.Instance.IsGetStar = !refresh;

            if (refresh)
            {
                FaceHome faceHome = FaceUIManager.Instance.GetUIElement((int)HomeState.HomeStateType.HOME_WHEEL) as FaceHome;
                faceHome.faceTop.PlayStar();
            }
        }
    }
}
