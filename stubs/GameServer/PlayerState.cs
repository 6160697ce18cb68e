// Stand-in for the game's server: one player's state, kept in memory.
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Template;

namespace GameServer
{
    /// <summary>
    /// Everything the server remembers about one account, seeded from the template tables.
    /// </summary>
    public class PlayerState
    {
        /// <summary>
        /// Reward types, as the client's RewardManager.MoneyType numbers them.
        /// </summary>
        public const int GoldOfGift = 1, GoldOfCharge = 2, Star = 3, Energy = 4, Shield = 5, Love = 7, PetSnacks = 8, Wanted = 9, Vip = 99;

        public string Account;
        public string Id;
        public string Name;
        public bool IsNeighbour;
        public bool IsFacebook;
        public int PhotoId = 1;
        public int FlagId = 1;
        public int GoldGift;
        public int GoldCharge;
        public int EnergyCount;
        public int ShieldCount;
        public int StarCount;
        public int WantedTokens;
        public int PetSnackCount;
        public int BananaCount;
        public int Title;
        public long LastEnergyTime;
        public long MonthCardEnd;
        public long MonthCardLastPick;

        public int IslandId;
        public List<MBuilding> Buildings = new List<MBuilding>();
        public Dictionary<int, int> Miners = new Dictionary<int, int>();
        public double PiggyBank;
        public long PiggyTime;

        public List<MPetInfo> Pets = new List<MPetInfo>();
        public Dictionary<int, long> PetSkillEnd = new Dictionary<int, long>();
        public int CurrentPet;

        public HashSet<string> EnergySentToday = new HashSet<string>();
        public HashSet<string> EnergyWaitingFrom = new HashSet<string>();
        public HashSet<string> Recalled = new HashSet<string>();
        public Dictionary<string, string> Invited = new Dictionary<string, string>();
        public HashSet<int> InviteBonusTaken = new HashSet<int>();
        public bool VipRewardTakenToday;

        /// <summary>
        /// An attack slot was spun and not yet used; the islands a steal slot offered.
        /// </summary>
        public bool AttackOpen;
        public List<string> StealOffered;

        public Dictionary<string, EnemyRecord> Enemies = new Dictionary<string, EnemyRecord>();
        public long WantedUntil;
        public string WantedBy = string.Empty;
        public int WantedHits;

        public List<MMessageInfo> Mail = new List<MMessageInfo>();
        public Dictionary<long, int[]> MailRewards = new Dictionary<long, int[]>();

        public Dictionary<int, int> TaskProgress = new Dictionary<int, int>();
        public HashSet<int> TasksClaimed = new HashSet<int>();

        /// <summary>
        /// The guide running and its step (0 and 0 before the first: the client then plays the
        /// opening), the guides finished, and the spins made while guides remain.
        /// </summary>
        public int GuideId;
        public int GuideStep;
        public List<int> GuidesFinished = new List<int>();
        public int GuideSpins;
        public bool GuideEnergyTaken;

        public DateTime LastLoginDay;
        public int LoginDay;
        public bool LoginBonusTaken;
        public long LastSeen;
        public int OfflineDays;

        public HashSet<string> UsedGiftCodes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, Order> Orders = new Dictionary<string, Order>();
        public double TotalSpent;
        public HashSet<int> RebateTaken = new HashSet<int>();
        public DateTime LimitBoughtDay;

        public int LuckDraws = 1;
        public int SpinsToNextDraw;
        public int AttackTimes;
        public bool FireKingPrizeTaken;

        public Dictionary<int, int> Fragments = new Dictionary<int, int>();
        public List<int> Activated = new List<int>();
        public List<MTreasureHuntMessageInfo> FragmentNews = new List<MTreasureHuntMessageInfo>();

        public bool Evaluated;
        public int AdsToday;

        public int AttackBroken, AttackDestroy, AttackTotal, AttackGetMoney;
        public int StealSuccess, StealFailed, StealTotal, StealTotalMoney;
        public int DefTimes, BeBroken, BeDestroyed, BeStealed;

        /// <summary>
        /// One rival who attacked or robbed this player.
        /// </summary>
        public class EnemyRecord
        {
            public int AttackTimes;
            public long LastAttackTime;
            public int StealMoney;
        }

        /// <summary>
        /// One order: the product it buys and how far it went.
        /// </summary>
        public class Order
        {
            public string ProductId;
            public bool Paid;
            public bool Granted;
        }

        /// <summary>
        /// A new player as InitRole, Island and Pet start one: first island, no buildings yet.
        /// </summary>
        public PlayerState(string account, string id, ServerData data, long now)
        {
            Account = account;
            Id = id;
            Name = "Player" + id;
            RestoreTemplate restore = data.Restore;
            GoldGift = restore.initGold;
            EnergyCount = restore.initEngery;
            ShieldCount = restore.initDefense;
            int flag;
            if (int.TryParse(restore.initFlags, out flag))
            {
                FlagId = flag;
            }
            LastEnergyTime = now;
            IslandId = data.FirstIslandId;
            ResetBuildings(data);
            PiggyTime = now;
            LastSeen = now;
            SpinsToNextDraw = LuckDrawSpins;
        }

        /// <summary>
        /// Wheel spins between two free draws of the luck wheel.
        /// </summary>
        public const int LuckDrawSpins = 10;

        public int Gold
        {
            get { return GoldGift + GoldCharge; }
        }

        public bool IsVip(long now)
        {
            return MonthCardEnd > now;
        }

        /// <summary>
        /// Level 0, undamaged, for every building type of the current island.
        /// </summary>
        public void ResetBuildings(ServerData data)
        {
            Buildings.Clear();
            foreach (int type in data.GetBuildingTypes(IslandId))
            {
                Buildings.Add(new MBuilding { type = type, level = 0, state = 0 });
            }
        }

        public MBuilding GetBuilding(int type)
        {
            return Buildings.Find(b => b.type == type);
        }

        /// <summary>
        /// Takes gold, gift gold first; false (nothing taken) when there is not enough.
        /// </summary>
        public bool SpendGold(int amount)
        {
            if (amount < 0 || Gold < amount)
            {
                return false;
            }
            int fromGift = Math.Min(GoldGift, amount);
            GoldGift -= fromGift;
            GoldCharge -= amount - fromGift;
            return true;
        }

        /// <summary>
        /// Takes gold up to what there is, gift gold first; returns what was taken.
        /// </summary>
        public int LoseGold(int amount)
        {
            int taken = Math.Max(0, Math.Min(Gold, amount));
            SpendGold(taken);
            return taken;
        }

        /// <summary>
        /// Adds a reward of a MoneyType; a shield stops at the maximum.
        /// </summary>
        public void Grant(ServerData data, int type, long count, long now)
        {
            int n = (int)count;
            switch (type)
            {
                case GoldOfGift:
                    GoldGift += n;
                    break;
                case GoldOfCharge:
                    GoldCharge += n;
                    break;
                case Star:
                    StarCount += n;
                    break;
                case Energy:
                    EnergyCount += n;
                    break;
                case Shield:
                    ShieldCount = Math.Min(data.Restore.maxDefense, ShieldCount + n);
                    break;
                case Love:
                    BananaCount += n;
                    break;
                case PetSnacks:
                    PetSnackCount += n;
                    break;
                case Wanted:
                    WantedTokens += n;
                    break;
                case Vip:
                    MonthCardEnd = Math.Max(MonthCardEnd, now) + n * 86400000L;
                    break;
            }
        }

        /// <summary>
        /// Energy refills by the InitRole rule: every interval since the last refill adds the
        /// restore value (more with a month card), up to the maximum.
        /// </summary>
        public void RestoreEnergy(ServerData data, long now)
        {
            RestoreTemplate restore = data.Restore;
            long interval = restore.energyRestoreInterval * 1000L;
            if (interval <= 0)
            {
                return;
            }
            if (EnergyCount >= restore.maxEngery)
            {
                LastEnergyTime = Math.Max(LastEnergyTime, now - interval + 1);
                return;
            }
            while (now - LastEnergyTime >= interval && EnergyCount < restore.maxEngery)
            {
                int value = IsVip(now) ? restore.energyVIPRestoreValue : restore.energyRestoreValue;
                EnergyCount = Math.Min(restore.maxEngery, EnergyCount + value);
                LastEnergyTime += interval;
            }
        }

        /// <summary>
        /// The piggy bank fills with the daily output of the miners hired on finished islands, up
        /// to the sum of those islands' caps.
        /// </summary>
        public void FillPiggyBank(ServerData data, long now)
        {
            long passed = now - PiggyTime;
            PiggyTime = now;
            if (passed <= 0)
            {
                return;
            }
            double perDay = 0;
            double cap = 0;
            foreach (KeyValuePair<int, int> miner in Miners)
            {
                DigMineTemplate row = data.GetMiner(miner.Key, miner.Value);
                if (row != null)
                {
                    perDay += row.outputCoin;
                }
            }
            foreach (DigMineOtherConfig config in data.DigMine.digMineOtherConfig)
            {
                if (config.islandId < IslandId)
                {
                    cap += config.max;
                }
            }
            PiggyBank = Math.Min(cap, PiggyBank + perDay * passed / 86400000.0);
        }

        /// <summary>
        /// Counts one deed of a daily task type (RandomTaskType numbers) toward each task of it.
        /// </summary>
        public void Progress(ServerData data, int taskType, int amount = 1)
        {
            foreach (DailyTaskTemplate task in data.DailyTask.dailyTaskTemplate)
            {
                if (task.triggerType == 2 && task.taskType == taskType && StarCount >= task.needStar)
                {
                    int old;
                    TaskProgress.TryGetValue(task.taskId, out old);
                    TaskProgress[task.taskId] = Math.Min(task.maxProgress, old + amount);
                }
            }
        }

        /// <summary>
        /// The full character, every field set.
        /// </summary>
        public MCharacter ToCharacter(long now)
        {
            MCharacter c = new MCharacter
            {
                id = Id,
                name = Name,
                energy = EnergyCount,
                star = StarCount,
                photoId = PhotoId,
                goldofcharge = GoldCharge,
                goldofgift = GoldGift,
                flag = FlagId,
                shield = ShieldCount,
                lastUpdateEnergyTIme = LastEnergyTime,
                wanted = WantedTokens,
                petSnacks = PetSnackCount,
                banana = BananaCount,
                title = Title,
            };
            if (MonthCardEnd > 0)
            {
                c.monthCardInfo = new MMonthCardInfo { type = 1, endTime = MonthCardEnd, lastPickTIme = MonthCardLastPick };
            }
            return c;
        }

        public MIsland ToIsland()
        {
            MIsland island = new MIsland { id = IslandId };
            foreach (MBuilding b in Buildings)
            {
                island.buildings.Add(new MBuilding { type = b.type, level = b.level, state = b.state });
            }
            return island;
        }

        /// <summary>
        /// Milliseconds of pet skill left for a pet, 0 when it is not fed.
        /// </summary>
        public long PetLeftTime(int petId, long now)
        {
            long end;
            if (PetSkillEnd.TryGetValue(petId, out end) && end > now)
            {
                return end - now;
            }
            return 0;
        }
    }
}
