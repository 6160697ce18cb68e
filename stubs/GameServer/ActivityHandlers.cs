// Stand-in for the game's server: activities, the login bonus and daily tasks.
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Template;

namespace GameServer
{
    /// <summary>
    /// The activities (fire king, recharge rebate, limited offer, luck wheel, invite gift, puzzle)
    /// run from midnight to midnight; their rewards come from the Activity, LoginBonus and
    /// DailyTask tables.
    /// </summary>
    internal static class ActivityHandlers
    {
        private const int FireKing = 1, ChargeReward = 2, LimitShop = 3, LuckWheel = 4, RequestFriend = 5, PiecePuzzle = 6;
        private const int PuzzleSize = 9;

        public static void Register(HandlerTable t)
        {
            t.On<CSAllActivity>(AllActivity);
            t.On<CSActivity>(Activity);
            t.On<CSReceivePrize>(ReceivePrize);
            t.On<CSLuckWheelDraw>(LuckWheelDraw);
            t.On<CSLoginBonus>((r, m) => r.Reply(new SCLoginBonus { whichDay = r.Player.LoginDay, canReceiveToday = !r.Player.LoginBonusTaken }));
            t.On<CSReceiveBonus>(ReceiveLoginBonus);
            t.On<CSInviteReceiveBonus>(InviteReceiveBonus);
            t.On<CSRechargeRebateBonus>(RebateBonus);
            t.On<CSUseFragment>(UseFragment);
            t.On<CSUnloadFragment>(UnloadFragment);
            t.On<CSGiveFragment>(GiveFragment);
            t.On<CSTreasureMessage>(TreasureMessage);
            t.On<CSTreasureFragBonus>(TreasureFragBonus);
            t.On<CSActivityFriendInfo>((r, m) =>
            {
                SCActivityFriendInfo reply = new SCActivityFriendInfo();
                reply.friendInfos.AddRange(FriendHandlers.Friends(r));
                r.Reply(reply);
            });
            t.On<CSDailyTask>(DailyTask);
            t.On<CSReceiveTaskBonus>(ReceiveTaskBonus);
            t.On<CSGetVipReward>(VipReward);
        }

        private static long DayStart()
        {
            return new DateTimeOffset(DateTime.Now.Date).ToUnixTimeMilliseconds();
        }

        private static void AllActivity(GameRequest r, CSAllActivity m)
        {
            long start = DayStart();
            long end = start + 86400000L - 1;
            SCAllActivity reply = new SCAllActivity();
            foreach (int type in new[] { FireKing, ChargeReward, LimitShop, LuckWheel, RequestFriend, PiecePuzzle })
            {
                reply.activityInfos.Add(new MActivityInfo { type = type, state = 1, isCanJoin = true, startTime = start, endTime = end, prizeTime = end });
            }
            r.Reply(reply);
        }

        /// <summary>
        /// The state of one activity, in the reply its window waits for.
        /// </summary>
        private static void Activity(GameRequest r, CSActivity m)
        {
            switch (m.type)
            {
                case FireKing:
                    r.Reply(FireKingState(r));
                    break;
                case ChargeReward:
                    r.Reply(RebateState(r));
                    break;
                case LimitShop:
                    MallTemplate offer = r.Data.Mall.mallTemplates.Find(t => t.mallType == 4);
                    r.Reply(new SCLimitTimeDiscount
                    {
                        productId = offer == null ? string.Empty : offer.id.ToString(),
                        isCanBuy = offer != null && r.Player.LimitBoughtDay != DateTime.Now.Date,
                        leftTime = DayStart() + 86400000L - r.Now,
                    });
                    break;
                case LuckWheel:
                    r.Reply(new SCLuckWheelInfo { hasTimes = r.Player.LuckDraws, timsToNextBonus = r.Player.SpinsToNextDraw });
                    break;
                case RequestFriend:
                    r.Reply(InviteState(r));
                    break;
                case PiecePuzzle:
                    r.Reply(PuzzleState(r));
                    break;
                default:
                    r.Fail(SystemCodes.TipMessage, "There is no activity " + m.type + ".");
                    break;
            }
        }

        private static MAttackTimesInfo AttackInfo(GameRequest r, PlayerState p, int rank)
        {
            return new MAttackTimesInfo { rank = rank, rankChanged = 0, attackTimes = p.AttackTimes, name = p.Name, icon = p.PhotoId, channelUserId = p.Id, isVip = p.IsVip(r.Now), flag = p.FlagId };
        }

        /// <summary>
        /// Players by attacks made, most first.
        /// </summary>
        private static List<PlayerState> AttackRanking(GameRequest r)
        {
            List<PlayerState> all = new List<PlayerState>(r.World.ById.Values);
            all.Sort((a, b) => a.AttackTimes != b.AttackTimes ? b.AttackTimes.CompareTo(a.AttackTimes) : string.CompareOrdinal(a.Id, b.Id));
            return all;
        }

        private static FireActivityRewardTemplete FireKingReward(GameRequest r, int rank)
        {
            return r.Data.Activity.fireRewardTemps.Find(t => t.rankTopLimit <= rank && rank <= t.rankBottomLimit);
        }

        internal static bool FireKingPrizeReady(GameRequest r)
        {
            int rank = AttackRanking(r).IndexOf(r.Player) + 1;
            return r.Player.AttackTimes > 0 && !r.Player.FireKingPrizeTaken && FireKingReward(r, rank) != null;
        }

        private static SCActivityAttackTimes FireKingState(GameRequest r)
        {
            List<PlayerState> ranking = AttackRanking(r);
            SCActivityAttackTimes reply = new SCActivityAttackTimes
            {
                myAttackTimesInfo = AttackInfo(r, r.Player, ranking.IndexOf(r.Player) + 1),
                isCanReceiveBonus = FireKingPrizeReady(r),
            };
            for (int i = 0; i < ranking.Count && i < 50; i++)
            {
                reply.attackTimesInfoList.Add(AttackInfo(r, ranking[i], i + 1));
            }
            return reply;
        }

        private static void ReceivePrize(GameRequest r, CSReceivePrize m)
        {
            int rank = AttackRanking(r).IndexOf(r.Player) + 1;
            FireActivityRewardTemplete reward = FireKingReward(r, rank);
            if (m.type != FireKing || !FireKingPrizeReady(r) || reward == null)
            {
                r.Fail(SystemCodes.BubbleMessage, "There is no prize to collect.");
                return;
            }
            r.Player.FireKingPrizeTaken = true;
            r.Player.Grant(r.Data, PlayerState.Energy, reward.energy, r.Now);
            r.Player.Grant(r.Data, PlayerState.GoldOfGift, reward.gold, r.Now);
            r.ReplyCharacter();
            r.Reply(new SCReceivePrizeAttackTimes { energyBonus = reward.energy, goldBonus = reward.gold });
        }

        private static void LuckWheelDraw(GameRequest r, CSLuckWheelDraw m)
        {
            List<LuckWheelRewardTemplate> slots = r.Data.Activity.luckWheelRewardTemps;
            if (r.Player.LuckDraws <= 0 || slots.Count == 0)
            {
                r.Reply(new SCLuckWheelDraw { result = false, wheelId = 0 });
                return;
            }
            double total = 0;
            foreach (LuckWheelRewardTemplate s in slots)
            {
                total += s.rate;
            }
            double roll = r.World.Random.NextDouble() * total;
            LuckWheelRewardTemplate won = slots[slots.Count - 1];
            foreach (LuckWheelRewardTemplate s in slots)
            {
                roll -= s.rate;
                if (roll < 0)
                {
                    won = s;
                    break;
                }
            }
            r.Player.LuckDraws--;
            r.Player.Grant(r.Data, won.rewardType, won.rewardCount, r.Now);
            r.ReplyCharacter();
            r.Reply(new SCLuckWheelDraw { result = true, wheelId = won.wheelId });
            r.Reply(new SCLuckWheelInfo { hasTimes = r.Player.LuckDraws, timsToNextBonus = r.Player.SpinsToNextDraw });
        }

        /// <summary>
        /// Today's login bonus row of the player's login type (2 with Facebook).
        /// </summary>
        private static void ReceiveLoginBonus(GameRequest r, CSReceiveBonus m)
        {
            int loginType = r.Player.IsFacebook ? 2 : 1;
            LoginBonusTemplate row = r.Data.LoginBonus.loginBonusTemps.Find(t => t.id == m.bonusId);
            if (row == null || row.day != r.Player.LoginDay || row.loginType != loginType || r.Player.LoginBonusTaken)
            {
                r.Reply(new SCReceiveBonus { result = false, bonusId = m.bonusId });
                return;
            }
            r.Player.LoginBonusTaken = true;
            r.Player.Grant(r.Data, row.rewardType, row.rewardCount, r.Now);
            r.ReplyCharacter();
            r.Reply(new SCReceiveBonus { result = true, bonusId = row.id });
        }

        /// <summary>
        /// Invited Facebook friends who have joined this server, at most one per reward row.
        /// </summary>
        private static List<PlayerState> Joined(GameRequest r)
        {
            List<PlayerState> joined = new List<PlayerState>();
            foreach (string fbid in r.Player.Invited.Keys)
            {
                PlayerState p;
                if (r.World.Accounts.TryGetValue("fb:" + fbid, out p) && p != r.Player && joined.Count < r.Data.Activity.requestRewardTemps.Count)
                {
                    joined.Add(p);
                }
            }
            return joined;
        }

        internal static int InviteBonusesReady(GameRequest r)
        {
            int ready = 0;
            for (int i = 1; i <= Joined(r).Count; i++)
            {
                if (!r.Player.InviteBonusTaken.Contains(i))
                {
                    ready++;
                }
            }
            return ready;
        }

        private static SCActivityInvite InviteState(GameRequest r)
        {
            SCActivityInvite reply = new SCActivityInvite { isCanInvite = true };
            List<PlayerState> joined = Joined(r);
            for (int i = 0; i < joined.Count; i++)
            {
                reply.hasInvitedSuccessList.Add(new MActivityFriendInfo { bonusId = i + 1, state = r.Player.InviteBonusTaken.Contains(i + 1) ? 2 : 1, icon = joined[i].PhotoId, channelUserId = joined[i].Id });
            }
            return reply;
        }

        private static void InviteReceiveBonus(GameRequest r, CSInviteReceiveBonus m)
        {
            RequestActivityRewardTemplete row = r.Data.Activity.requestRewardTemps.Find(t => t.id == m.bonusId);
            if (row == null || m.bonusId > Joined(r).Count || !r.Player.InviteBonusTaken.Add(m.bonusId))
            {
                r.Reply(new SCInviteReceiveBonus { result = false, bonusId = m.bonusId });
                return;
            }
            r.Player.Grant(r.Data, row.rewardType1, row.rewardCount1, r.Now);
            if (row.rewardType2 != 0)
            {
                r.Player.Grant(r.Data, row.rewardType2, row.rewardCount2, r.Now);
            }
            r.ReplyCharacter();
            r.Reply(new SCInviteReceiveBonus { result = true, bonusId = m.bonusId });
            r.Reply(InviteState(r));
        }

        /// <summary>
        /// Tier state: 0 not reached, 1 reached, 2 taken.
        /// </summary>
        private static int RebateTierState(GameRequest r, int price)
        {
            return r.Player.RebateTaken.Contains(price) ? 2 : r.Player.TotalSpent >= price ? 1 : 0;
        }

        internal static int RebatesReady(GameRequest r)
        {
            int ready = 0;
            foreach (int price in r.Data.RebateTiers.Keys)
            {
                if (RebateTierState(r, price) == 1)
                {
                    ready++;
                }
            }
            return ready;
        }

        private static SCRechargeRebate RebateState(GameRequest r)
        {
            SCRechargeRebate reply = new SCRechargeRebate { hasCost = (int)r.Player.TotalSpent };
            foreach (KeyValuePair<int, long[]> tier in r.Data.RebateTiers)
            {
                MActivityRechargeInfo info = new MActivityRechargeInfo { price = tier.Key, state = RebateTierState(r, tier.Key) };
                for (int i = 0; i + 1 < tier.Value.Length; i += 2)
                {
                    info.mActivityRechargeBonusInfo.Add(new MActivityRechargeBonusInfo { bonusType = (int)tier.Value[i], bonusNumber = tier.Value[i + 1] });
                }
                reply.mActivityRechargeInfo.Add(info);
            }
            return reply;
        }

        private static void RebateBonus(GameRequest r, CSRechargeRebateBonus m)
        {
            long[] rewards;
            if (!r.Data.RebateTiers.TryGetValue(m.price, out rewards) || RebateTierState(r, m.price) != 1)
            {
                r.Reply(new SCRechargeRebateBonus { result = false, price = m.price });
                return;
            }
            r.Player.RebateTaken.Add(m.price);
            for (int i = 0; i + 1 < rewards.Length; i += 2)
            {
                r.Player.Grant(r.Data, (int)rewards[i], rewards[i + 1], r.Now);
            }
            r.ReplyCharacter();
            r.Reply(new SCRechargeRebateBonus { result = true, price = m.price });
        }

        private static SCTreasureHunt PuzzleState(GameRequest r)
        {
            SCTreasureHunt reply = new SCTreasureHunt { curTreasureTeamId = r.Data.Activity.puzzlePieceIconTempletes[0].id };
            reply.hasActivatedFragment.AddRange(r.Player.Activated);
            foreach (PuzzlePieceRewardTemplete reward in r.Data.Activity.puzzlePieceRewardTempletes)
            {
                reply.mActivityRechargeBonusInfos.Add(new MActivityRechargeBonusInfo { bonusType = reward.rewardType, bonusNumber = reward.count });
            }
            reply.mTreasureHuntFragmentInfos.AddRange(FragmentList(r.Player));
            return reply;
        }

        private static List<MTreasureHuntFragmentInfo> FragmentList(PlayerState p)
        {
            List<MTreasureHuntFragmentInfo> list = new List<MTreasureHuntFragmentInfo>();
            for (int id = 1; id <= PuzzleSize; id++)
            {
                int has;
                p.Fragments.TryGetValue(id, out has);
                list.Add(new MTreasureHuntFragmentInfo { fragmentId = id, hasNumbers = has });
            }
            return list;
        }

        /// <summary>
        /// A build finds puzzle pieces: the config's min..max, each a random piece of the nine.
        /// The answer lists the pieces found, each once with how many of it were found.
        /// </summary>
        internal static void BuildFragments(GameRequest r)
        {
            PuzzlePieceConfigTemplete config = r.Data.Activity.puzzlePieceConfigTemplete[0];
            int count = r.World.Random.Next(config.minPiece, config.maxPiece + 1);
            SCGetTreasureFragment reply = new SCGetTreasureFragment();
            for (int i = 0; i < count; i++)
            {
                int id = r.World.Random.Next(1, PuzzleSize + 1);
                r.Player.Fragments[id] = Has(r.Player, id) + 1;
                MTreasureHuntFragmentInfo found = reply.mTreasureHuntFragmentInfos.Find(f => f.fragmentId == id);
                if (found == null)
                {
                    found = new MTreasureHuntFragmentInfo { fragmentId = id };
                    reply.mTreasureHuntFragmentInfos.Add(found);
                }
                found.hasNumbers++;
            }
            r.Reply(reply);
        }

        /// <summary>
        /// Pieces held that the board still lacks, and the whole board waiting for its reward.
        /// </summary>
        internal static int PiecesToPlace(PlayerState p)
        {
            int count = p.Activated.Count == PuzzleSize ? 1 : 0;
            for (int id = 1; id <= PuzzleSize; id++)
            {
                if (Has(p, id) > 0 && !p.Activated.Contains(id))
                {
                    count++;
                }
            }
            return count;
        }

        private static int Has(PlayerState p, int id)
        {
            int has;
            p.Fragments.TryGetValue(id, out has);
            return has;
        }

        private static void UseFragment(GameRequest r, CSUseFragment m)
        {
            bool ok = Has(r.Player, m.fragmentId) > 0 && !r.Player.Activated.Contains(m.fragmentId);
            if (ok)
            {
                r.Player.Fragments[m.fragmentId]--;
                r.Player.Activated.Add(m.fragmentId);
            }
            r.Reply(new SCUseFragment { result = ok, fragmentId = m.fragmentId });
        }

        private static void UnloadFragment(GameRequest r, CSUnloadFragment m)
        {
            bool ok = r.Player.Activated.Remove(m.fragmentId);
            if (ok)
            {
                r.Player.Fragments[m.fragmentId] = Has(r.Player, m.fragmentId) + 1;
            }
            r.Reply(new SCUnloadFragment { result = ok, fragmentId = m.fragmentId });
        }

        /// <summary>
        /// Gives one spare piece to another player, who sees it in the puzzle news.
        /// </summary>
        private static void GiveFragment(GameRequest r, CSGiveFragment m)
        {
            PlayerState to = r.World.Find(m.channelUserId);
            bool ok = to != null && to != r.Player && Has(r.Player, m.fragmentId) > 0;
            if (ok)
            {
                r.Player.Fragments[m.fragmentId]--;
                to.Fragments[m.fragmentId] = Has(to, m.fragmentId) + 1;
                to.FragmentNews.Add(new MTreasureHuntMessageInfo { name = r.Player.Name, fragmentId = m.fragmentId, time = r.Now });
            }
            r.Reply(new SCGiveFragment { result = ok, fragmentId = m.fragmentId });
        }

        private static void TreasureMessage(GameRequest r, CSTreasureMessage m)
        {
            SCActivateFragmeng reply = new SCActivateFragmeng();
            reply.mTreasureHuntMessageInfos.AddRange(r.Player.FragmentNews);
            r.Reply(reply);
        }

        /// <summary>
        /// All nine pieces set: a reward drawn by power from the puzzle rewards, plus coins and
        /// energy within the config's ranges; the board is cleared.
        /// </summary>
        private static void TreasureFragBonus(GameRequest r, CSTreasureFragBonus m)
        {
            if (r.Player.Activated.Count != PuzzleSize)
            {
                r.Reply(new SCTreasureFragBonus { result = false });
                return;
            }
            List<PuzzlePieceRewardTemplete> rewards = r.Data.Activity.puzzlePieceRewardTempletes;
            int total = 0;
            foreach (PuzzlePieceRewardTemplete reward in rewards)
            {
                total += reward.power;
            }
            int roll = r.World.Random.Next(Math.Max(1, total));
            foreach (PuzzlePieceRewardTemplete reward in rewards)
            {
                roll -= reward.power;
                if (roll < 0)
                {
                    r.Player.Grant(r.Data, reward.rewardType, reward.count, r.Now);
                    break;
                }
            }
            PuzzlePieceConfigTemplete config = r.Data.Activity.puzzlePieceConfigTemplete[0];
            r.Player.Grant(r.Data, PlayerState.GoldOfGift, r.World.Random.Next(config.minCoin, config.maxCoin + 1), r.Now);
            r.Player.Grant(r.Data, PlayerState.Energy, r.World.Random.Next(config.minEnergy, config.maxEnergy + 1), r.Now);
            r.Player.Activated.Clear();
            r.ReplyCharacter();
            r.Reply(new SCTreasureFragBonus { result = true });
        }

        /// <summary>
        /// Task state: 0 going, 1 reward ready, 2 taken. The VIP task is done while a month card runs.
        /// </summary>
        private static int TaskState(GameRequest r, DailyTaskTemplate task, out int progress)
        {
            r.Player.TaskProgress.TryGetValue(task.taskId, out progress);
            if (task.triggerType == 1 && task.taskType == 3 && r.Player.IsVip(r.Now))
            {
                progress = task.maxProgress;
            }
            if (r.Player.TasksClaimed.Contains(task.taskId))
            {
                return 2;
            }
            return progress >= task.maxProgress ? 1 : 0;
        }

        internal static int TasksReady(GameRequest r)
        {
            int ready = 0;
            int progress;
            foreach (DailyTaskTemplate task in r.Data.DailyTask.dailyTaskTemplate)
            {
                if (task.needStar <= r.Player.StarCount && TaskState(r, task, out progress) == 1)
                {
                    ready++;
                }
            }
            return ready;
        }

        private static void DailyTask(GameRequest r, CSDailyTask m)
        {
            SCDailyTask reply = new SCDailyTask();
            foreach (DailyTaskTemplate task in r.Data.DailyTask.dailyTaskTemplate)
            {
                if (task.needStar > r.Player.StarCount)
                {
                    continue;
                }
                int progress;
                int state = TaskState(r, task, out progress);
                reply.taskInfos.Add(new MTaskInfo { taskId = task.taskId, taskState = state, process = progress });
            }
            r.Reply(reply);
        }

        private static void ReceiveTaskBonus(GameRequest r, CSReceiveTaskBonus m)
        {
            DailyTaskTemplate task = r.Data.DailyTask.dailyTaskTemplate.Find(t => t.taskId == m.taskId);
            int progress;
            if (task == null || TaskState(r, task, out progress) != 1)
            {
                r.Reply(new SCReceiveTaskBonus { result = false, taskId = m.taskId });
                return;
            }
            r.Player.TasksClaimed.Add(task.taskId);
            r.Player.Grant(r.Data, task.rewardType, task.rewardCount, r.Now);
            r.ReplyCharacter();
            r.Reply(new SCReceiveTaskBonus { result = true, taskId = task.taskId });
        }

        /// <summary>
        /// The month card's daily energy, once a day while the card runs; it also completes the
        /// VIP daily task.
        /// </summary>
        private static void VipReward(GameRequest r, CSGetVipReward m)
        {
            if (!r.Player.IsVip(r.Now) || r.Player.VipRewardTakenToday)
            {
                r.Fail(SystemCodes.BubbleMessage, r.Player.IsVip(r.Now) ? "Today's VIP energy is already collected." : "You have no month card.");
                return;
            }
            r.Player.VipRewardTakenToday = true;
            r.Player.MonthCardLastPick = r.Now;
            r.Player.Grant(r.Data, PlayerState.Energy, r.Data.MonthCard.monthCardTemplates[0].energy, r.Now);
            DailyTaskTemplate task = r.Data.DailyTask.dailyTaskTemplate.Find(t => t.triggerType == 1 && t.taskType == 3);
            if (task != null)
            {
                r.Player.TasksClaimed.Add(task.taskId);
                r.Player.Grant(r.Data, task.rewardType, task.rewardCount, r.Now);
            }
            r.ReplyCharacter();
            r.Reply(new SCGetVipReward());
        }
    }
}
