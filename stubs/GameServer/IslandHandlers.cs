// Stand-in for the game's server: the island, its buildings, the star rank and the mines.
using System;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Template;

namespace GameServer
{
    /// <summary>
    /// Builds and repairs by the Island table, moves the player on when an island is finished, and
    /// runs the mines of finished islands by the DigMine table.
    /// </summary>
    internal static class IslandHandlers
    {
        public static void Register(HandlerTable t)
        {
            t.On<CSIslandInfo>((r, m) => r.Reply(new SCIslandInfo { island = r.Player.ToIsland(), isNewIsland = 0, rank = r.World.StarRank(r.Player), rewardId = 0 }));
            t.On<CSBuildBuilding>(Build);
            t.On<CSRepairBuilding>(Repair);
            t.On<CSStarRank>((r, m) => r.Reply(new SCStarRank { rank = r.World.StarRank(r.Player) }));
            t.On<CSReqDigMineInfo>(DigMineInfo);
            t.On<CSHireWorker>(HireWorker);
            t.On<CSCollectGold>(CollectGold);
            t.On<CSPiggyBank>((r, m) => r.Reply(new SCPiggyBank { piggyBank = (int)r.Player.PiggyBank }));
        }

        /// <summary>
        /// Raises one building of the current island a level for its cost: stars as the table
        /// awards, a daily task step, puzzle fragments; the last build of an island opens the next.
        /// </summary>
        private static void Build(GameRequest r, CSBuildBuilding m)
        {
            PlayerState p = r.Player;
            MBuilding building = m.id == p.IslandId ? p.GetBuilding(m.type) : null;
            if (building == null)
            {
                r.Fail(SystemCodes.TipMessage, "That building is not on your island.");
                return;
            }
            if (building.state == 1)
            {
                r.Fail(SystemCodes.BubbleMessage, "Repair this building first.");
                return;
            }
            IslandTemplate next = r.Data.GetBuilding(p.IslandId, building.type, building.level + 1);
            if (next == null)
            {
                r.Fail(SystemCodes.BubbleMessage, "This building is already complete.");
                return;
            }
            if (!p.SpendGold(next.costGold))
            {
                r.Fail(SystemCodes.BubbleMessage, "Not enough coins.");
                return;
            }
            int placeBefore = r.World.StarPlace(p);
            int starsBefore = p.StarCount;
            building.level++;
            p.StarCount += next.awardStar;
            p.Progress(r.Data, 2);

            r.ReplyCharacter();
            r.Reply(new SCUpdateBuilding { building = new MBuilding { type = building.type, level = building.level, state = building.state }, type = building.type, reason = 0 });
            RankChanged(r, placeBefore);
            ActivityHandlers.BuildFragments(r);

            EvaluationTemplate rating = r.Data.Evaluation.evaluationTemplate[0];
            if (!p.Evaluated && starsBefore < rating.star && p.StarCount >= rating.star)
            {
                r.Reply(new SCEvaluation { flag = false });
            }
            if (p.Buildings.TrueForAll(b => r.Data.GetBuilding(p.IslandId, b.type, b.level + 1) == null) && p.IslandId < r.Data.LastIslandId)
            {
                NextIsland(r);
            }
        }

        /// <summary>
        /// The finished island gets its mine; the player moves to the next island with its
        /// buildings unbuilt and its unlock energy.
        /// </summary>
        private static void NextIsland(GameRequest r)
        {
            PlayerState p = r.Player;
            p.Miners[p.IslandId] = 0;
            p.IslandId++;
            p.ResetBuildings(r.Data);
            IslandTemplate first = r.Data.Island.islandTemplate.Find(t => t.islandId == p.IslandId);
            if (first != null)
            {
                p.Grant(r.Data, PlayerState.Energy, first.unlockEnergy, r.Now);
            }
            r.ReplyCharacter();
            r.Reply(new SCIslandInfo { island = p.ToIsland(), isNewIsland = 1, rank = r.World.StarRank(p), rewardId = p.IslandId });
        }

        /// <summary>
        /// When the build lifted the player past others, the player and the one just passed, with
        /// their new places.
        /// </summary>
        private static void RankChanged(GameRequest r, int placeBefore)
        {
            int placeAfter = r.World.StarPlace(r.Player);
            if (placeAfter >= placeBefore)
            {
                return;
            }
            foreach (PlayerState other in r.World.Others(r.Player))
            {
                if (r.World.StarPlace(other) == placeAfter + 1)
                {
                    SCFriendRankChanged changed = new SCFriendRankChanged();
                    changed.starInfoList.Add(new MStartRankInfo { rank = placeAfter, starRankInfo = r.World.SimpleInfo(r.Player, r.Player, r.Now) });
                    changed.starInfoList.Add(new MStartRankInfo { rank = placeAfter + 1, starRankInfo = r.World.SimpleInfo(other, r.Player, r.Now) });
                    r.Reply(changed);
                    return;
                }
            }
        }

        /// <summary>
        /// Mends a damaged building for the table's repair cost.
        /// </summary>
        private static void Repair(GameRequest r, CSRepairBuilding m)
        {
            PlayerState p = r.Player;
            MBuilding building = m.id == p.IslandId ? p.GetBuilding(m.type) : null;
            if (building == null || building.state != 1)
            {
                r.Fail(SystemCodes.BubbleMessage, "This building needs no repair.");
                return;
            }
            IslandTemplate row = r.Data.GetBuilding(p.IslandId, building.type, Math.Max(1, building.level));
            int cost = row == null ? 0 : row.repairCostGold;
            if (!p.SpendGold(cost))
            {
                r.Fail(SystemCodes.BubbleMessage, "Not enough coins.");
                return;
            }
            building.state = 0;
            r.ReplyCharacter();
            r.Reply(new SCUpdateBuilding { building = new MBuilding { type = building.type, level = building.level, state = building.state }, type = building.type, reason = 1 });
        }

        private static MIslandDigMine Mine(PlayerState p, int islandId)
        {
            int miners;
            p.Miners.TryGetValue(islandId, out miners);
            return new MIslandDigMine { isLandId = islandId, digMineId = miners };
        }

        /// <summary>
        /// One mine per finished island (miners hired there) and the piggy bank.
        /// </summary>
        private static void DigMineInfo(GameRequest r, CSReqDigMineInfo m)
        {
            PlayerState p = r.Player;
            SCDigMineInfo reply = new SCDigMineInfo { piggyBank = (int)p.PiggyBank };
            for (int id = r.Data.FirstIslandId; id < p.IslandId; id++)
            {
                reply.allDigMineInfo.Add(Mine(p, id));
            }
            r.Reply(reply);
        }

        /// <summary>
        /// Hires the next miner of a finished island for the DigMine table's cost.
        /// </summary>
        private static void HireWorker(GameRequest r, CSHireWorker m)
        {
            PlayerState p = r.Player;
            if (m.isLandId < r.Data.FirstIslandId || m.isLandId >= p.IslandId)
            {
                r.Fail(SystemCodes.BubbleMessage, "Finish this island before hiring miners.");
                return;
            }
            int miners;
            p.Miners.TryGetValue(m.isLandId, out miners);
            DigMineTemplate next = r.Data.GetMiner(m.isLandId, miners + 1);
            if (next == null)
            {
                r.Fail(SystemCodes.BubbleMessage, "Every miner here is already hired.");
                return;
            }
            if (!p.SpendGold(next.costCoin))
            {
                r.Fail(SystemCodes.BubbleMessage, "Not enough coins.");
                return;
            }
            p.Miners[m.isLandId] = miners + 1;
            p.Progress(r.Data, 7);
            r.ReplyCharacter();
            r.Reply(new SCUpdateDigMineInfo { updateDigMine = Mine(p, m.isLandId), piggyBank = (int)p.PiggyBank });
        }

        /// <summary>
        /// Empties the piggy bank into gold once it holds the DigMine config's minimum.
        /// </summary>
        private static void CollectGold(GameRequest r, CSCollectGold m)
        {
            PlayerState p = r.Player;
            int coins = (int)p.PiggyBank;
            if (coins <= 0 || coins < r.Data.DigMine.digMineConfigTemplate[0].coinLimit)
            {
                r.Fail(SystemCodes.BubbleMessage, "The piggy bank is not full enough yet.");
                return;
            }
            p.PiggyBank -= coins;
            p.Grant(r.Data, PlayerState.GoldOfGift, coins, r.Now);
            p.Progress(r.Data, 1);
            r.ReplyCharacter();
            r.Reply(new SCCollectGoldSucceed());
        }
    }
}
