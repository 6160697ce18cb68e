/*
 * Looks up month card templates and, when InitMonthCardInfo is called, opens the month card window
 * if the player last picked up a reward on an earlier day than the server's current day.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Message;
using UnityEngine;
using Assets.Scripts.Core.World;

namespace Assets.Scripts.Game.Manager
{
    class MonthCardManager
    {
        static MonthCardManager instance;

        public MonthCardManager()
        {

        }

        public static MonthCardManager singleTon
        {
            get
            {
                if (instance == null) { instance = new MonthCardManager(); }
                return instance;
            }
        }
        public Assets.Scripts.Game.Template.MonthCard monthCard
        {
            get
            {
                return TemplateManager.GetTemplate<Assets.Scripts.Game.Template.MonthCard>();
            }
        }
        /// <summary>
        /// 根据ID获取一个月卡配置表的数据
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public MonthCardTemplate GetMonthCardTemplateByType(int type)
        {
            List<MonthCardTemplate> list = monthCard.monthCardTemplates;

            // Returns the first template whose cardType matches, or null when none does.
            foreach (var item in list)
            {
                if (item.cardType == type)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 初始化打开月卡
        /// </summary>
        public void InitMonthCardInfo()
        {
            MMonthCardInfo mInfo = PlayerModelLocator.Instance.monthCardInfo;
            if (mInfo != null)
            {
                // Both timestamps are converted to dates and compared by calendar day, so a pickup
                // late one day and a check early the next day count as different days.
                DateTime lastTime = TimeUtils.GET_DATETIME(mInfo.lastPickTIme);
                DateTime current = TimeUtils.GET_DATETIME(TimeUtils.GetServerTimeStampNow);
                bool isSame = TimeUtils.IsSameDay(lastTime, current);
                if (isSame == false)
                {
                    // Opens window 2002 with the info object; nothing opens when the info is null
                    // or the pickup was today.
                    WindowManager.ToggleView(2002, mInfo);
                }
            }
        }



    }
}
