/*
 * Serves as a lazily created singleton that answers activity questions from two sources. One is
 * static templates (Activity, LoginBonus, DailyTask), fetched through TemplateManager on every
 * access. The other is live server state held in ActivityModelLocator. Most lookups scan a
 * template list and return the first match or null, so duplicate keys resolve to the earliest
 * entry. The puzzle-piece helpers chain together: the current treasure team id selects a nine-icon
 * template, the icon list gives a piece's position, and the activated-fragment count decides
 * completion. The three CheckFragment entry points share one routine that opens the puzzle-pieces
 * window.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using Assets.Scripts;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Core;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Message.ModelLocator;
using UnityEngine;

namespace Assets.Scripts.Game.Manager
{
    class ActivityManager
    {
        /// <summary>
        /// Holds the shared instance; Reset clears it so the next Singleton access builds a fresh
        /// one.
        /// </summary>
        private static ActivityManager instance;
        public ActivityManager()
        {         
        }

        public static ActivityManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new ActivityManager();
                }
                return instance;
            }
        }

        public void Init()
        {
        }

        public void Reset()
        {
            instance = null;
        }

        /// <summary>
        /// Does nothing while the guide is running. Otherwise it opens the puzzle-pieces window
        /// with only the first pending fragment info, and does nothing when that list is null or
        /// empty.
        /// </summary>
        private void PlayFragmenteEffect()
        {
            if(GuideManager.Singleton.IsRuning)
            {
                return;
            }
            if (ActivityModelLocator.Singleton.GeTreasureHuntFragmentInfos != null && ActivityModelLocator.Singleton.GeTreasureHuntFragmentInfos.Count > 0)
            {
                WindowManager.ToggleView((int)WindowEnum.WindowGePuzzlePieces, ActivityModelLocator.Singleton.GeTreasureHuntFragmentInfos[0]);
            }
        }

        /// <summary>
        /// The wheel, build and miner checks all call the same routine, so they behave the same
        /// whichever screen triggers them.
        /// </summary>
        public void CheckFragmentInWheel()
        {
            PlayFragmenteEffect();
        }

        public void CheckFragmentInBuild()
        {
            PlayFragmenteEffect();
        }

        public void CheckFragmentInMiner()
        {
            PlayFragmenteEffect();
        }

        /// <summary>
        /// Callers pass these values as ints to GetActivityInfo, which compares them with
        /// MActivityInfo.type.
        /// </summary>
        public enum ActivityType
        {
            fireKing = 1,
            chargeReward = 2,
            limitShop = 3,
            luckWheel = 4,
            requestFriend = 5,
            piecePuzzle = 6,
            task = 1001,
            loginReward = 1002,
            notice = 1003,
        }

        public enum ActivityState
        {
            notOpen,//未开启
            running,//已开启
            reward,//可领奖
        }

        /// <summary>
        /// Fetched from TemplateManager on every access, as are loginBonus and dailyTask, so no
        /// template data is cached in this class.
        /// </summary>
        private Activity activity
        {
            get { return TemplateManager.GetTemplate<Activity>(); }
        }

        private LoginBonus loginBonus
        {
            get { return TemplateManager.GetTemplate<LoginBonus>(); }
        }
        //日常任务
        private DailyTask dailyTask
        {
            get { return TemplateManager.GetTemplate<DailyTask>(); }
        }

        //转盘奖励
        public List<LuckWheelRewardTemplate> GetLuckWheelRewardTemplates
        {
            get
            {
                // Copies the template list before sorting, so the template's own order is left
                // untouched; the result is in ascending wheelId order.
                List<LuckWheelRewardTemplate> luckWheelRewardTempletes = new List<LuckWheelRewardTemplate>(activity.luckWheelRewardTemps);
                luckWheelRewardTempletes.Sort((left, right) => { return left.wheelId.CompareTo(right.wheelId); });
                return luckWheelRewardTempletes;
            }
        }

        //根据财富之王名次增减取图标
        public string GetFireKingSpriteByChange(int rankChanged)
        {

            // Only the sign counts: a change of 3 or 1 gives arrow_up, -2 gives arrow_down, and 0
            // gives equal.
            if (rankChanged > 0)
            {
                return "arrow_up";
            }
            else if (rankChanged < 0)
            {
                return "arrow_down";
            }
            else
            {
                return "equal";
            }
        }

        //根据财富之王名次Id取图标
        public string GetFireKingTitleById(int titleId)
        {
            // Title ids 1001 to 1003 map to cannon1 to cannon3; any other id gives an empty sprite
            // name.
            switch (titleId)
            {              
                case 1001:
                    return "cannon1";
                case 1002:
                    return "cannon2";
                case 1003:
                    return "cannon3";
                default:
                    return string.Empty;
            }
        }

        //find Activity bu activity type
        public MActivityInfo GetActivityInfo(int activityType)
        {
            // Returns the first activity whose type matches, or null when the server data holds
            // none of that type.
            foreach (MActivityInfo info in ActivityModelLocator.Singleton.ActivityInfos)
            {
                if (info.type == activityType)
                {
                    return info;
                }
            }
            return null;
        }

        //find LoginBonusTemplate by id
        public LoginBonusTemplate GetLoginBonusTemplate(int id)
        {
            // Linear scan where the first template with the id wins; null means no template has
            // that id.
            foreach (LoginBonusTemplate loginBonusTemplate in loginBonus.loginBonusTemps)
            {
                if (loginBonusTemplate.id == id)
                {
                    return loginBonusTemplate;
                }
            }
            return null;
        }

        //find LoginBonusTemplate by type and day
        public LoginBonusTemplate GetLoginBonusTemplate(int loginType, int day)
        {
            // Both fields must match, e.g. loginType 1 and day 3 finds the entry with exactly
            // those values, otherwise null.
            foreach (LoginBonusTemplate loginBonusTemplate in loginBonus.loginBonusTemps)
            {
                if (loginBonusTemplate.loginType == loginType && loginBonusTemplate.day == day)
                {
                    return loginBonusTemplate;
                }
            }
            return null;
        }
        //find RequestActivityRewardTemplete
        public RequestActivityRewardTemplete GetRequestActivityRewardTemplete(int requestCount)
        {
            // Matches on the requestCount field, not on list position; returns null when no tier
            // has that exact count.
            foreach (RequestActivityRewardTemplete rTemplete in activity.requestRewardTemps)
            {
                if (rTemplete.requestCount == requestCount)
                {
                    return rTemplete;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts the reward templates rather than reading their requestCount values.
        /// </summary>
        public int MaxRequestCount
        {
            get { return activity.requestRewardTemps.Count; }
        }

        /// <summary>
        /// Returns the template's list reference directly, unlike GetLuckWheelRewardTemplates,
        /// which returns a sorted copy.
        /// </summary>
        public List<FireActivityRewardTemplete> GetFireActivityRewardTempletes
        {
            get { return activity.fireRewardTemps; }
        }

        public PuzzlePieceIconTemplete GetPuzzlePieceIconTempleteById(int id)
        {
            return activity.puzzlePieceIconTempletes.Find(o => o.id == id);
        }

        /// <summary>
        /// Gathers icon1 to icon9 in that order, so a piece's position in the returned list is its
        /// icon slot number minus one.
        /// </summary>
        public List<int> GetPuzzlePieceIds(int id)
        {
            PuzzlePieceIconTemplete puzzlePieceIconTemplete = GetPuzzlePieceIconTempleteById(id);
            List<int> piecesIds = new List<int>();
            piecesIds.Add(puzzlePieceIconTemplete.icon1);
            piecesIds.Add(puzzlePieceIconTemplete.icon2);
            piecesIds.Add(puzzlePieceIconTemplete.icon3);
            piecesIds.Add(puzzlePieceIconTemplete.icon4);
            piecesIds.Add(puzzlePieceIconTemplete.icon5);
            piecesIds.Add(puzzlePieceIconTemplete.icon6);
            piecesIds.Add(puzzlePieceIconTemplete.icon7);
            piecesIds.Add(puzzlePieceIconTemplete.icon8);
            piecesIds.Add(puzzlePieceIconTemplete.icon9);
            return piecesIds;
        }

        public PuzzlePieceRewardTemplete GetPuzzlePieceRewardTempleteByType(int rewardType)
        {
            return activity.puzzlePieceRewardTempletes.Find(o => o.rewardType == rewardType);
        }

        /// <summary>
        /// Always reads the first entry of the config list.
        /// </summary>
        public PuzzlePieceConfigTemplete GetPieceConfigTemplete()
        {
            return activity.puzzlePieceConfigTemplete[0];
        }

        /// <summary>
        /// Looks the id up among the current treasure team's nine icons, e.g. an id equal to icon4
        /// gives 3. An id that is not found also gives 0, the same result as a match on icon1.
        /// </summary>
        public int GetPieceIndexByPieceId(int id)
        {
            List<int> pieceIds = Singleton.GetPuzzlePieceIds(ActivityModelLocator.Singleton.curTreasureTeamId);
            int index = 0;
            foreach (int curId in pieceIds)
            {
                if (id == curId)
                {
                    return index;
                }
                index++;
            }
            return 0;
        }

        /// <summary>
        /// Returns null both when the task list is missing and when no entry has the given task id.
        /// </summary>
        public DailyTaskTemplate GetDailyTaskTemplate(int taskId) {
            if (dailyTask.dailyTaskTemplate != null) {
                foreach (DailyTaskTemplate taskTemplate in dailyTask.dailyTaskTemplate) {
                    if (taskTemplate.taskId == taskId) {
                        return taskTemplate;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Complete only when exactly nine fragment ids are activated, the same count as the icons
        /// per puzzle template.
        /// </summary>
        public bool IsAllPieces()
        {
            return ActivityModelLocator.Singleton.HasActivatedFragmentIds.Count == 9;
        }

        /// <summary>
        /// Indexes 1 to 9 share fixed values grouped by case. Any other index returns Vector2.one,
        /// which converts implicitly to Vector3 (1, 1, 0).
        /// </summary>
        public Vector3 GetPuzzleSizeByIndex(int index)
        {
            switch (index)
            {
                case 1:
                case 2:
                case 7:
                case 8:
                    return new Vector3(210, 184, 0.45f);
                case 3:
                case 9:
                    return new Vector3(184, 184, 0.5f);
                case 4:
                case 6:
                    return new Vector3(184, 233, 0.5f);
                case 5:
                    return new Vector3(237, 233, 0.4f);
                default:
                    return Vector2.one;
            }
        }

    }

}
