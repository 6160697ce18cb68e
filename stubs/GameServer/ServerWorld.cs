// Stand-in for the game's server: all players, sessions and the per-request context.
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Template;

namespace GameServer
{
    /// <summary>
    /// Every account on this server (players and seeded neighbours), the open sessions and the
    /// seeded random that spins draw from.
    /// </summary>
    public class ServerWorld
    {
        public readonly ServerData Data;
        public readonly Dictionary<string, PlayerState> Accounts = new Dictionary<string, PlayerState>();
        public readonly Dictionary<string, PlayerState> ById = new Dictionary<string, PlayerState>();
        public readonly Dictionary<string, PlayerState> Sessions = new Dictionary<string, PlayerState>();
        public readonly Random Random = new Random(20170308);
        private int nextId = 10001;
        private long nextMailId = 1;
        private readonly Dictionary<string, DateTime> lastDay = new Dictionary<string, DateTime>();

        public ServerWorld(ServerData data)
        {
            Data = data;
            long now = GameServerHost.Now();
            int i = 0;
            foreach (string name in data.NeighbourNames)
            {
                PlayerState npc = Create("npc:" + (++i), now);
                npc.Name = name;
                npc.IsNeighbour = true;
                npc.PhotoId = i + 1;
                npc.FlagId = i + 1;
                npc.GoldGift = 20000 * i;
                npc.ShieldCount = i == 1 ? 1 : 0;
                foreach (MBuilding b in npc.Buildings)
                {
                    b.level = Math.Min(i + 1, 5);
                    IslandTemplate row = data.GetBuilding(npc.IslandId, b.type, b.level);
                    npc.StarCount += row == null ? 0 : row.awardStar * b.level;
                }
            }
        }

        private PlayerState Create(string account, long now)
        {
            PlayerState player = new PlayerState(account, (nextId++).ToString(), Data, now);
            Accounts[account] = player;
            ById[player.Id] = player;
            return player;
        }

        /// <summary>
        /// The account's player, made new on its first login; counts login days, offline days and
        /// the friends waiting on this player's return.
        /// </summary>
        public PlayerState SignIn(string account, bool facebook, long now, out bool first)
        {
            PlayerState player;
            first = !Accounts.TryGetValue(account, out player);
            if (first)
            {
                player = Create(account, now);
                player.IsFacebook = facebook;
                if (facebook)
                {
                    string fbid = account.Substring(3);
                    foreach (PlayerState other in Accounts.Values)
                    {
                        if (other != player && other.Invited.ContainsKey(fbid))
                        {
                            AddMail(other, MessageKinds.AcceptFriendRequest, player, now, PlayerState.Energy, Data.FriendRules.requestSuccess);
                        }
                    }
                }
            }
            DateTime today = DateTime.Now.Date;
            if (player.LastLoginDay != today)
            {
                player.LoginDay = player.LastLoginDay == today.AddDays(-1) ? player.LoginDay % 7 + 1 : 1;
                player.LoginBonusTaken = false;
                player.LastLoginDay = today;
            }
            int offline = (int)((now - player.LastSeen) / 86400000L);
            player.OfflineDays = first ? 0 : offline;
            if (!first && offline >= Data.FriendRules.recallDays)
            {
                foreach (PlayerState other in Accounts.Values)
                {
                    if (other.Recalled.Remove(player.Id))
                    {
                        AddMail(other, MessageKinds.AcceptRecallRequest, player, now, PlayerState.Energy, Data.FriendRules.recallSuccess);
                    }
                }
            }
            player.LastSeen = now;
            Touch(player, now);
            return player;
        }

        /// <summary>
        /// Brings a player up to now: energy refill, piggy bank, and the daily reset on a new day.
        /// </summary>
        public void Touch(PlayerState player, long now)
        {
            player.RestoreEnergy(Data, now);
            player.FillPiggyBank(Data, now);
            player.LastSeen = now;
            DateTime today = DateTime.Now.Date;
            DateTime day;
            if (lastDay.TryGetValue(player.Id, out day) && day != today)
            {
                player.EnergySentToday.Clear();
                player.TaskProgress.Clear();
                player.TasksClaimed.Clear();
                player.VipRewardTakenToday = false;
                player.AdsToday = 0;
                player.AttackTimes = 0;
                player.FireKingPrizeTaken = false;
                player.LuckDraws++;
            }
            if (day != today && !player.IsNeighbour)
            {
                NeighbourGifts(player);
            }
            lastDay[player.Id] = today;
        }

        /// <summary>
        /// Each neighbour sends every player a day's free energy.
        /// </summary>
        private void NeighbourGifts(PlayerState player)
        {
            foreach (PlayerState p in ById.Values)
            {
                if (p.IsNeighbour)
                {
                    player.EnergyWaitingFrom.Add(p.Id);
                }
            }
        }

        /// <summary>
        /// Puts a letter in a player's mail; a reward (type, count) makes it claimable.
        /// </summary>
        public MMessageInfo AddMail(PlayerState to, int kind, PlayerState from, long now, int rewardType = 0, int rewardCount = 0)
        {
            MMessageInfo mail = new MMessageInfo
            {
                messageId = nextMailId++,
                messageType = kind,
                createTime = now,
                senderName = from.Name,
                senderThridUUID = from.Id,
                star = from.StarCount,
                isVip = from.IsVip(now),
            };
            to.Mail.Add(mail);
            if (rewardType != 0)
            {
                to.MailRewards[mail.messageId] = new[] { rewardType, rewardCount };
            }
            return mail;
        }

        public PlayerState Find(string id)
        {
            PlayerState player;
            if (id != null && ById.TryGetValue(id, out player))
            {
                return player;
            }
            return null;
        }

        /// <summary>
        /// Everyone but this player, in id order: the friends list of this small server.
        /// </summary>
        public List<PlayerState> Others(PlayerState player)
        {
            List<PlayerState> others = new List<PlayerState>();
            foreach (PlayerState p in ById.Values)
            {
                if (p != player)
                {
                    others.Add(p);
                }
            }
            others.Sort((a, b) => string.CompareOrdinal(a.Id, b.Id));
            return others;
        }

        /// <summary>
        /// What a thief would take from this player: a tenth of the gold, at least 1000 when there
        /// is that much.
        /// </summary>
        public static int StealValue(PlayerState target)
        {
            return Math.Min(target.Gold, Math.Max(1000, target.Gold / 10));
        }

        public MWheelSimpleInfo SimpleInfo(PlayerState p, PlayerState viewer, long now)
        {
            return new MWheelSimpleInfo
            {
                name = p.Name,
                star = p.StarCount,
                icon = p.PhotoId,
                flag = p.FlagId,
                isCanGetWantedBonus = p.WantedUntil > now && p.WantedHits < Data.Wanted.wantedTmpls[0].attackTimes,
                channelUserId = p.Id,
                isVip = p.IsVip(now),
                stealGetMoney = StealValue(p),
                petId = p.CurrentPet,
            };
        }

        public MWheelCharInfo CharInfo(PlayerState p, PlayerState viewer, long now)
        {
            return new MWheelCharInfo { id = p.Id, simpleInfo = SimpleInfo(p, viewer, now), island = p.ToIsland() };
        }

        /// <summary>
        /// The rivals who attacked or robbed this player, most attacks first.
        /// </summary>
        public List<MEnemyInfo> Enemies(PlayerState player, long now)
        {
            List<MEnemyInfo> list = new List<MEnemyInfo>();
            foreach (KeyValuePair<string, PlayerState.EnemyRecord> e in player.Enemies)
            {
                PlayerState enemy = Find(e.Key);
                if (enemy == null)
                {
                    continue;
                }
                list.Add(new MEnemyInfo
                {
                    enemyId = enemy.Id,
                    name = enemy.Name,
                    star = enemy.StarCount,
                    icon = enemy.PhotoId,
                    flag = enemy.FlagId,
                    isWanted = enemy.WantedUntil > now,
                    channelUserId = enemy.Id,
                    attackTimes = e.Value.AttackTimes,
                    isVip = enemy.IsVip(now),
                    lastAttackTime = e.Value.LastAttackTime,
                    isEmpty = false,
                    stealMoney = e.Value.StealMoney,
                    wantedBy = enemy.WantedUntil > now ? enemy.WantedBy : string.Empty,
                });
            }
            list.Sort((a, b) => b.attackTimes.CompareTo(a.attackTimes));
            return list;
        }

        /// <summary>
        /// Share of players with fewer stars, in percent (what "beat x%" shows).
        /// </summary>
        public float StarRank(PlayerState player)
        {
            int below = 0;
            foreach (PlayerState p in ById.Values)
            {
                if (p != player && p.StarCount < player.StarCount)
                {
                    below++;
                }
            }
            int others = ById.Count - 1;
            return others <= 0 ? 100f : (float)Math.Round(below * 100.0 / others, 1);
        }

        /// <summary>
        /// 1-based place by stars, ties broken by id.
        /// </summary>
        public int StarPlace(PlayerState player)
        {
            int place = 1;
            foreach (PlayerState p in ById.Values)
            {
                if (p.StarCount > player.StarCount || (p.StarCount == player.StarCount && string.CompareOrdinal(p.Id, player.Id) < 0))
                {
                    place++;
                }
            }
            return place;
        }
    }

    /// <summary>
    /// Mail kinds as the client's MessageManager numbers them.
    /// </summary>
    internal static class MessageKinds
    {
        public const int Attack = 1;
        public const int Steal = 2;
        public const int AcceptFriendRequest = 3;
        public const int AcceptRecallRequest = 4;
        public const int ReceiveReward = 5;
    }

    /// <summary>
    /// One POST /request: the player, the time, and the replies gathered in order.
    /// </summary>
    public class GameRequest
    {
        public readonly ServerWorld World;
        public readonly PlayerState Player;
        public readonly long Now;
        public readonly List<MsgBase> Replies = new List<MsgBase>();

        public GameRequest(ServerWorld world, PlayerState player, long now)
        {
            World = world;
            Player = player;
            Now = now;
        }

        public ServerData Data
        {
            get { return World.Data; }
        }

        public void Reply(MsgBase msg)
        {
            Replies.Add(msg);
        }

        /// <summary>
        /// An SCGameExceptionMsg: the client shows the reason (a bubble, a tip, or back to login).
        /// </summary>
        public void Fail(int code, string reason)
        {
            Replies.Add(new SCGameExceptionMsg { resultCode = code, reason = reason });
        }

        /// <summary>
        /// The player's character with every field, and the server time.
        /// </summary>
        public void ReplyCharacter()
        {
            Replies.Add(new SCCharacterInfo { character = Player.ToCharacter(Now), serverTime = Now });
        }
    }

    /// <summary>
    /// The handler of each client message class.
    /// </summary>
    public class HandlerTable
    {
        private readonly Dictionary<Type, Action<GameRequest, MsgBase>> handlers = new Dictionary<Type, Action<GameRequest, MsgBase>>();

        public void On<T>(Action<GameRequest, T> handler) where T : MsgBase
        {
            handlers[typeof(T)] = (request, msg) => handler(request, (T)msg);
        }

        /// <summary>
        /// Runs the handler of the message's class; false when there is none.
        /// </summary>
        public bool Handle(GameRequest request, MsgBase msg)
        {
            Action<GameRequest, MsgBase> handler;
            if (!handlers.TryGetValue(msg.GetType(), out handler))
            {
                return false;
            }
            handler(request, msg);
            return true;
        }

        public IEnumerable<Type> Known
        {
            get { return handlers.Keys; }
        }
    }
}
