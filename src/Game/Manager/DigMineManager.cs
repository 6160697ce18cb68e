/*
 * Provides a lazily created singleton for dig-mine lookups, joining static DigMine template lists
 * with the player's per-island mine records from DigMineModelLocator. Each lookup returns the
 * first entry whose keys match, or null when the list is null, empty or holds no match. The two
 * totals walk every island below the current one. Daily coin output feeds each island's mine
 * record into a template lookup, and piggy bank capacity sums each island's configured max.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Template;
using System.Security.Cryptography;
using System.Net.Security;
using Object = UnityEngine.Object;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Message.ModelLocator;

namespace Assets.Scripts.Game.Manager
{
    public class DigMineManager
    {
        private static DigMineManager instance;
        public DigMineManager()
        {
        }

        public static DigMineManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new DigMineManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Fetched from TemplateManager on every access rather than cached in this class.
        /// </summary>
        public DigMine digMine
        {
            get { return TemplateManager.GetTemplate<DigMine>(); }
        }

        /// <summary>
        /// Both islandId and minerId must match; InitCanGetPerDay passes the player's digMineId as
        /// the minerId.
        /// </summary>
        public DigMineTemplate GetDigMineTemplateByIslandIdAndMinerId(int islandId, int minerId)
        {
            List<DigMineTemplate> digMineTemplates = digMine.digMineTemplate;
            if (digMineTemplates != null && digMineTemplates.Count > 0)
            {
                foreach (DigMineTemplate tem in digMineTemplates)
                {
                    if (tem.islandId == islandId && tem.minerId == minerId)
                    {
                        return tem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Ignores minerId and returns the first template for the island, whichever miner it
        /// belongs to.
        /// </summary>
        public DigMineTemplate GetDigMineTemplateByIslandId(int islandId)
        {
            List<DigMineTemplate> digMineTemplates = digMine.digMineTemplate;
            if (digMineTemplates != null && digMineTemplates.Count > 0)
            {
                foreach (DigMineTemplate tem in digMineTemplates)
                {
                    if (tem.islandId == islandId)
                    {
                        return tem;
                    }
                }
            }
            return null;
        }

        public DigMineOtherConfig GetDigMineOtherConfigByIslandId(int islandId)
        {
            List<DigMineOtherConfig> list = digMine.digMineOtherConfig;
            if (list != null && list.Count > 0)
            {
                foreach (DigMineOtherConfig tem in list)
                {
                    if (tem.islandId == islandId)
                    {
                        return tem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Only the first config entry is used; returns null when the list is null or empty.
        /// </summary>
        public DigMineConfigTemplate GetDigMineConfigTemplate()
        {
            List<DigMineConfigTemplate> list = digMine.digMineConfigTemplate;
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        #region 矿坑
        public MIslandDigMine GetMIslandDigMineByIslandId(int islandId)
        {
            // Reads player state rather than template data; returns null when no records are
            // loaded or the island has none.
            List<MIslandDigMine> digMines = DigMineModelLocator.SingleTon.allDigMineInfo;
            if(digMines == null)
            {
                return null;
            }
            foreach (MIslandDigMine d in digMines)
            {
                if (d.isLandId == islandId)
                {
                    return d;
                }
            }
            return null;
        }
        #endregion

        //根据当前岛屿id算出小岛所有的挖矿师一天可产出的金币
        /// <summary>
        /// 初始化每天可产出的金币数
        /// </summary>
        public int InitCanGetPerDay(int currentIslandId)
        {
            // Island 1 and below have no earlier islands, so the total is 0.
            if (currentIslandId <= 1)
            {
                return 0;
            }
            int canGetExchangeCoin = 0;
            // Sums islands 1 to currentIslandId - 1 and leaves out the current island. For island
            // 4, if islands 1 to 3 resolve to templates with outputCoin 100, 150 and 200, the
            // result is 450.
            for (int i = 1; i <= currentIslandId - 1; i++)
            {
                // An earlier island without an MIslandDigMine adds nothing.
                MIslandDigMine mDigMine = Singleton.GetMIslandDigMineByIslandId(i);
                if (mDigMine == null)
                {
                    continue;
                }
                // The record's digMineId selects which miner template of that island applies; a
                // missing template adds nothing.
                int startDigMineId = mDigMine.digMineId;
                DigMineTemplate tem = Singleton.GetDigMineTemplateByIslandIdAndMinerId(i, startDigMineId);
                if (tem != null)
                {
                    canGetExchangeCoin = canGetExchangeCoin + tem.outputCoin;
                }
            }
            return canGetExchangeCoin;
        }

        /// <summary>
        /// 初始化当前岛屿可以兑换的金币数，需要根据岛屿数去算监听小猪捏住上限
        /// </summary>
        public int GetPigBankCapcity(int currentIslandId)
        {
            // Uses the same range as InitCanGetPerDay. For island 3, capacity is island 1's max
            // plus island 2's max, and islands without a config add 0.
            if (currentIslandId <= 1)
            {
                return 0;
            }
            int pigBankCapcity = 0;
            for (int i = 1; i < currentIslandId; i++)
            {
                DigMineOtherConfig otherConfig = Singleton.GetDigMineOtherConfigByIslandId(i);
                if (otherConfig != null)
                {
                    pigBankCapcity = pigBankCapcity + otherConfig.max;
                }
            }
            return pigBankCapcity;
        }
    }
}
