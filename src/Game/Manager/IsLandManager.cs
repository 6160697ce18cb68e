/*
 * Indexes the island configuration tables and answers lookups over them: building positions,
 * building templates by island, type and level, the island id range, thumbnail sizes and switch
 * tokens. The constructor fetches the Island template once, and Init builds two caches from it: a
 * nested dictionary keyed by island id and then building type, and a key-to-token dictionary. Most
 * other lookups scan the raw template lists directly. One lazily created instance is shared
 * through Singleton, and Reset drops it so the next access rebuilds both caches.
 */
using UnityEngine;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Message;
using System.Collections.Generic;
using System;
using Assets.Scripts.Game.Config;

namespace Assets.Scripts.Game.Manager
{
    public class IsLandManager
    {
        static IsLandManager instance;

        Island island;
        public MIsland CurrentIsland;//当前星球数据

        /// <summary>
        /// Maps island id, then building type, to that pair's templates in table order; a
        /// template's position in its list is its level minus one, which is how GetTemplate reads
        /// it.
        /// </summary>
        Dictionary<int, Dictionary<int, List<IslandTemplate>>> IsLandDict;
        Dictionary<string, string> tokenList;

        public IsLandManager()
        {
            // The template must be loaded before Init runs, because Init reads its islandTemplate
            // and adjustTemplate lists.
            island = TemplateManager.GetTemplate<Island>();
            Init();
        }

        public static IsLandManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new IsLandManager();
                }
                return instance;
            }
        }

        public void Reset()
        {
            // Only clears the shared reference; the next Singleton call constructs a new instance,
            // which reloads the template and rebuilds the caches.
            instance = null;
        }

        /// <summary>
        /// 获取建筑位置数据表
        /// </summary>
        /// <param name="islandId">星球序号</param>
        /// <param name="buildType">建筑类型</param>
        /// <returns></returns>
        public BuildingPosTemplate GetBuildingPos(int islandId, int buildType)
        {
            // Returns the first position row matching both island and building type, or null when
            // none matches, since List.Find returns the default on no match.
            return island.buildingTemplate.Find(o => { return o.islandId == islandId && o.buildingType == buildType; });
        }

        /// <summary>
        /// 根据星球获取建筑物列表
        /// </summary>
        /// <param name="homeTown"></param>
        /// <returns></returns>
        public List<IslandTemplate> getBuildingList(int homeTown)
        {
            return island.islandTemplate.FindAll(o => { return (o.islandId == homeTown); });//获取指定星球上的全部建筑物           
        }

        /// <summary>
        /// 获取星球的基本配置表
        /// </summary>
        /// <returns></returns>
        public IslandConfigTemplate GetIslandConfigTemplate()
        {
            // Only the first config row is used, and an empty list makes the indexer throw.
            return island.islandConfigTemplate[0];
        }

        /// <summary>
        /// 根据当前星球序号 获取之前所有可通过的序号
        /// </summary>
        /// <param name="currentIslandId"></param>
        /// <returns></returns>
        public List<int> GetAllPassIslandIdBuyCurrentIslandId(int currentIslandId)
        {
            int startIslandId = GetIslandConfigTemplate().startIslandId;
            int endId = GetIslandConfigTemplate().endIslandId;

            List<int> list = new List<int>();
            // Ids run from startIslandId up to but excluding currentIslandId, so start 1 and
            // current 4 give 1, 2, 3; a current id at or below the start gives an empty list.
            for (int i = startIslandId; i < currentIslandId; i++)
            {
                list.Add(i);
            }
            return list;
        }

        /// <summary>
        /// 获取完整的星球数据，因为玩家开始状态数据只有主星，其他数据没有
        /// </summary>
        /// <param name="currentIsland"></param>
        /// <returns></returns>
        public List<MIsland> GetAllIslandsData(MIsland currentIsland)
        {
            List<MIsland> islands = new List<MIsland>();
            // Counts the ids in the configured range, inclusive at both ends: start 1 and end 5
            // give 5.
            int num = GetIslandConfigTemplate().endIslandId - GetIslandConfigTemplate().startIslandId + 1;
            int currendId = currentIsland.id;
            // Ids start at 1, not at startIslandId, and num + 1 entries are produced, so num 5
            // yields ids 1 to 6; every id except the current one gets a new MIsland that carries
            // only its id.
            for (int i = 1; i <= num + 1; i++)//需要手动加1
            {
                if (currendId != i)
                {
                    islands.Add(new MIsland() { id = i });
                }
                else
                {
                    islands.Add(currentIsland);//已经发现过的星球
                }
            }
            return islands;
        }


        public IslandTemplate GetBuildIslandTemplate(int id)
        {
            return island.islandTemplate.Find(o => o.islandId == id);
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void Init()
        {
            IsLandDict = new Dictionary<int, Dictionary<int, List<IslandTemplate>>>();
            // Rows are appended in table order, so GetTemplate's level indexing needs each
            // island's rows of one building type listed by ascending level.
            foreach (IslandTemplate state in island.islandTemplate)
            {
                int id = state.islandId;//星球Id
                int buildType = state.buildingType;//星球建筑id
                if (IsLandDict.ContainsKey(id))
                {
                    Dictionary<int, List<IslandTemplate>> level_states = IsLandDict[id];
                    if (level_states == null)
                    {
                        level_states = new Dictionary<int, List<IslandTemplate>>();
                        level_states.Add(buildType, new List<IslandTemplate> { state });
                        IsLandDict[id] = level_states;
                    }
                    else
                    {
                        if (level_states.ContainsKey(buildType))
                        {
                            level_states[buildType].Add(state);
                        }
                        else
                        {
                            level_states.Add(buildType, new List<IslandTemplate> { state });
                        }
                    }
                }
                else
                {
                    Dictionary<int, List<IslandTemplate>> level_states = new Dictionary<int, List<IslandTemplate>>();
                    level_states.Add(buildType, new List<IslandTemplate> { state });
                    IsLandDict.Add(id, level_states);
                }
            }

            //星球切换图片key和token对应字典
            tokenList = new Dictionary<string, string>();
            foreach (var info in island.adjustTemplate)
            {
                // A later row with a key already seen is skipped rather than overwriting the
                // first, which also avoids the exception Add throws on a duplicate key.
                if (tokenList.ContainsKey(info.key) == false)
                {
                    tokenList.Add(info.key, info.token);
                }
            }
        }

        public IslandTemplate GetTemplate(int landId, int buildType, int level)
        {
            if (IsLandDict.ContainsKey(landId))
            {
                var buildList = IsLandDict[landId];
                if (buildList.ContainsKey(buildType))
                {
                    List<IslandTemplate> template = buildList[buildType];
                    // Levels are 1-based, so level 1 maps to index 0; level 0, negative levels and
                    // levels past the list length return null, as do unknown island ids and
                    // building types.
                    if (template != null && level > 0 && level <= template.Count)
                    {
                        return template[level - 1];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获取建筑图片
        /// </summary>
        /// <param name="landId">星球ID</param>
        /// <param name="buildType">建筑类型</param>
        /// <param name="level">建筑等级</param>
        /// <param name="state">建筑状态</param>
        /// <returns></returns>
        public string GetBuildImage(int landId, int buildType, int level, int state)
        {
            // The second argument is built by concatenation with no separators: buildType 3, level
            // 2 and state 1 give "321", which is passed along with the island id as text.
            return ResourcePath.GetPlanetBuildingIamge(landId.ToString(), buildType.ToString() + level + state);
        }

        /// <summary>
        /// 获取星球切换连接码
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetAdjustToken(string key)
        {
            if (tokenList == null) return string.Empty;

            if (tokenList.ContainsKey(key)) return tokenList[key];
            return string.Empty;
        }

        /// <summary>
        /// 获取导航图相对于主星的大小（星球图君不可动）
        /// </summary>
        /// <param name="landId"></param>
        /// <returns></returns>
        public int[] GetThumbsSize(int landId)
        {
            foreach (ThumbsTemplate info in island.thumbsTemplates)
            {
                if (info.islandId == landId)
                {
                    // The size field holds two integers separated by '|', so "300|200" gives width
                    // 300 and height 200; int.Parse throws if either part is not numeric.
                    string[] size = info.size.Split('|');
                    if (size.Length >= 2)
                    {
                        return new int[] { int.Parse(size[0]), int.Parse(size[1]) };
                    }
                    // Only the first row for the island is considered, and a size with fewer than
                    // two parts ends the search and falls back to 428 by 428.
                    break;
                }
            }
            return new int[] { 428, 428 };
        }


    }
}
