// Stand-in for the game's server: the wheel, attacks, steals, enemies and wanted posters.
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Template;

namespace GameServer
{
    /// <summary>
    /// Spins draw a slot of the current island's wheel by its rate with the server's seeded random
    /// and apply it; an attack or steal slot opens one attack or steal, used by CSAttack/CSSteal.
    /// </summary>
    internal static class WheelHandlers
    {
        private const int EventBonus = 1, EventStarGold = 2, EventAttack = 3, EventSteal = 4;

        public static void Register(HandlerTable t)
        {
            t.On<CSWheelInfo>(WheelInfo);
            t.On<CSStartWheel>(StartWheel);
            t.On<CSCharInfo>(CharInfo);
            t.On<CSAttack>(Attack);
            t.On<CSSteal>(Steal);
            t.On<CSWheelFriendList>(WheelFriendList);
            t.On<CSRankEnemy>((r, m) =>
            {
                SCRankEnemy reply = new SCRankEnemy();
                reply.enemyInfoList.AddRange(r.World.Enemies(r.Player, r.Now));
                r.Reply(reply);
            });
            t.On<CSIsCanLaunchWanted>((r, m) => r.Reply(new SCIsCanLaunchWanted { result = CanLaunchWanted(r, m.targetId) }));
            t.On<CSLaunchWanted>(LaunchWanted);
        }

        /// <summary>
        /// The richest other player: the one a steal targets first.
        /// </summary>
        private static PlayerState Richest(GameRequest r)
        {
            PlayerState richest = null;
            foreach (PlayerState p in r.World.Others(r.Player))
            {
                if (richest == null || p.Gold > richest.Gold)
                {
                    richest = p;
                }
            }
            return richest;
        }

        private static void WheelInfo(GameRequest r, CSWheelInfo m)
        {
            PlayerState rich = Richest(r);
            r.Reply(new SCWheelInfo { charInfo = rich == null ? new MWheelSimpleInfo { name = string.Empty } : r.World.SimpleInfo(rich, r.Player, r.Now) });
        }

        private static WheelTemplate Draw(GameRequest r)
        {
            List<WheelTemplate> slots = r.Data.GetWheelSlots(r.Player.IslandId);
            double total = 0;
            foreach (WheelTemplate slot in slots)
            {
                total += slot.rate;
            }
            double roll = r.World.Random.NextDouble() * total;
            foreach (WheelTemplate slot in slots)
            {
                roll -= slot.rate;
                if (roll < 0)
                {
                    return slot;
                }
            }
            return slots.Count > 0 ? slots[slots.Count - 1] : null;
        }

        /// <summary>
        /// One spin: costs one energy (none left: the character as it is and SCStartWheelFailed), feeds the pet's experience
        /// and the luck wheel counter, then applies the slot drawn.
        /// </summary>
        private static void StartWheel(GameRequest r, CSStartWheel m)
        {
            PlayerState p = r.Player;
            WheelTemplate slot = p.EnergyCount > 0 ? Draw(r) : null;
            if (slot == null)
            {
                r.ReplyCharacter();
                r.Reply(new SCStartWheelFailed());
                return;
            }
            p.EnergyCount--;
            if (p.GuidesFinished.Count < r.Data.Newbie.newbieTmpls.Count)
            {
                p.GuideSpins++;
            }
            if (--p.SpinsToNextDraw <= 0)
            {
                p.LuckDraws++;
                p.SpinsToNextDraw = PlayerState.LuckDrawSpins;
            }
            PetHandlers.AddExp(r, p.CurrentPet, r.Data.Pet.petConfigTemplate[0].wheelExp);

            switch (slot.eventType)
            {
                case EventBonus:
                    int amount = slot.rewardCount;
                    if (slot.rewardType == PlayerState.GoldOfGift || slot.rewardType == PlayerState.GoldOfCharge)
                    {
                        amount += amount * PetHandlers.GoldSkillPercent(r) / 100;
                    }
                    bool shieldFull = slot.rewardType == PlayerState.Shield && p.ShieldCount >= r.Data.Restore.maxDefense;
                    p.Grant(r.Data, slot.rewardType, amount, r.Now);
                    r.ReplyCharacter();
                    r.Reply(new SCWheelResultBonus { wheelId = slot.wheelId, eventType = EventBonus, bonusType = slot.rewardType, bonusNumber = amount, isShieldFull = shieldFull });
                    break;
                case EventStarGold:
                    int gold = p.StarCount * slot.rewardCount;
                    p.Grant(r.Data, PlayerState.GoldOfGift, gold, r.Now);
                    r.ReplyCharacter();
                    r.Reply(new SCWheelResultBonus { wheelId = slot.wheelId, eventType = EventStarGold, bonusType = PlayerState.GoldOfGift, bonusNumber = gold, isShieldFull = false });
                    break;
                case EventAttack:
                    List<PlayerState> others = r.World.Others(p);
                    PlayerState target = others[r.World.Random.Next(others.Count)];
                    p.AttackOpen = true;
                    r.ReplyCharacter();
                    SCWheelResultAttack attack = new SCWheelResultAttack { wheelId = slot.wheelId, charInfo = r.World.CharInfo(target, p, r.Now) };
                    attack.enemyList.AddRange(r.World.Enemies(p, r.Now));
                    r.Reply(attack);
                    break;
                case EventSteal:
                    SCWheelSteal steal = StealChoices(r, slot.wheelId);
                    r.ReplyCharacter();
                    r.Reply(steal);
                    break;
                default:
                    r.ReplyCharacter();
                    r.Fail(SystemCodes.TipMessage, "Unknown wheel slot " + slot.id + ".");
                    break;
            }
        }

        /// <summary>
        /// Three islands to rob (fewer if the server has fewer players), the richest among them.
        /// </summary>
        private static SCWheelSteal StealChoices(GameRequest r, int wheelId)
        {
            List<PlayerState> others = r.World.Others(r.Player);
            PlayerState rich = Richest(r);
            List<PlayerState> picks = new List<PlayerState> { rich };
            others.Remove(rich);
            while (picks.Count < 3 && others.Count > 0)
            {
                int i = r.World.Random.Next(others.Count);
                picks.Add(others[i]);
                others.RemoveAt(i);
            }
            // The rich one takes a random seat, so it is not always the first island.
            int richIndex = r.World.Random.Next(picks.Count);
            picks.RemoveAt(0);
            picks.Insert(richIndex, rich);
            SCWheelSteal steal = new SCWheelSteal { wheelId = wheelId, richIndex = richIndex };
            List<string> ids = new List<string>();
            foreach (PlayerState p in picks)
            {
                steal.eventCharInfo.Add(r.World.CharInfo(p, r.Player, r.Now));
                ids.Add(p.Id);
            }
            r.Player.StealOffered = ids;
            return steal;
        }

        /// <summary>
        /// The friends to choose an attack target from: every other player of this server (its
        /// friends, as FriendHandlers has them), each with what it did to this player.
        /// </summary>
        private static void WheelFriendList(GameRequest r, CSWheelFriendList m)
        {
            List<MEnemyInfo> enemies = r.World.Enemies(r.Player, r.Now);
            SCWheelFriendList reply = new SCWheelFriendList();
            foreach (PlayerState friend in r.World.Others(r.Player))
            {
                MEnemyInfo info = enemies.Find(e => e.enemyId == friend.Id);
                if (info == null)
                {
                    bool wanted = friend.WantedUntil > r.Now;
                    info = new MEnemyInfo
                    {
                        enemyId = friend.Id,
                        name = friend.Name,
                        star = friend.StarCount,
                        icon = friend.PhotoId,
                        flag = friend.FlagId,
                        isWanted = wanted,
                        channelUserId = friend.Id,
                        isVip = friend.IsVip(r.Now),
                        isEmpty = false,
                        wantedBy = wanted ? friend.WantedBy : string.Empty,
                    };
                }
                reply.enemyList.Add(info);
            }
            r.Reply(reply);
        }

        private static void CharInfo(GameRequest r, CSCharInfo m)
        {
            PlayerState target = r.World.Find(m.charId);
            if (target == null)
            {
                r.Fail(SystemCodes.TipMessage, "No such player.");
                return;
            }
            r.Reply(new SCCharInfo { charInfo = r.World.CharInfo(target, r.Player, r.Now) });
        }

        /// <summary>
        /// Fires at one building of the target, once per attack slot spun. A shield blocks it
        /// (effect 1); else an undamaged building is damaged (3) and a damaged one loses a level (4).
        /// The attacker earns the Wheel table's reward, plus a wanted bounty share.
        /// </summary>
        private static void Attack(GameRequest r, CSAttack m)
        {
            PlayerState p = r.Player;
            PlayerState target = r.World.Find(m.charId);
            bool open = p.AttackOpen;
            p.AttackOpen = false;
            if (!open || target == null || target == p)
            {
                r.Fail(SystemCodes.TipMessage, "There is no attack to make.");
                return;
            }
            BaseTemplate rewards = r.Data.Wheel.baseTmpls[0];
            MBuilding building = target.GetBuilding(m.buildingId);
            if (building == null || building.level == 0)
            {
                building = target.Buildings.Find(b => b.level > 0);
            }
            int effect;
            int money;
            if (target.ShieldCount > 0)
            {
                target.ShieldCount--;
                target.DefTimes++;
                effect = 1;
                money = rewards.attackDefReward;
            }
            else if (building != null && building.state == 1)
            {
                building.level--;
                building.state = 0;
                target.StarCount = Math.Max(0, target.StarCount - 1);
                target.BeDestroyed++;
                p.AttackDestroy++;
                effect = 4;
                money = rewards.destroyReward;
            }
            else
            {
                if (building != null)
                {
                    building.state = 1;
                }
                target.BeBroken++;
                p.AttackBroken++;
                effect = 3;
                money = rewards.damageReward;
            }
            int wantedBonus = 0;
            WantedTemplate wanted = r.Data.Wanted.wantedTmpls[0];
            if (target.WantedUntil > r.Now && target.WantedHits < wanted.attackTimes)
            {
                target.WantedHits++;
                wantedBonus = wanted.attackReward / wanted.attackTimes;
            }
            p.Grant(r.Data, PlayerState.GoldOfGift, money + wantedBonus, r.Now);
            p.AttackTotal++;
            p.AttackGetMoney += money + wantedBonus;
            p.AttackTimes++;
            p.Progress(r.Data, 9);
            Suffered(r, target, MessageKinds.Attack, 0);

            r.ReplyCharacter();
            r.Reply(new SCAttackResult
            {
                result = 1,
                charInfo = r.World.CharInfo(target, p, r.Now),
                effect = effect,
                moneyBonus = money,
                buildingType = building == null ? m.buildingId : building.type,
                wantedBonus = wantedBonus,
            });
        }

        /// <summary>
        /// The victim remembers the rival and gets a letter about it.
        /// </summary>
        private static void Suffered(GameRequest r, PlayerState target, int kind, int stolen)
        {
            PlayerState.EnemyRecord record;
            if (!target.Enemies.TryGetValue(r.Player.Id, out record))
            {
                record = new PlayerState.EnemyRecord();
                target.Enemies[r.Player.Id] = record;
            }
            if (kind == MessageKinds.Attack)
            {
                record.AttackTimes++;
            }
            record.StealMoney += stolen;
            record.LastAttackTime = r.Now;
            r.World.AddMail(target, kind, r.Player, r.Now);
        }

        /// <summary>
        /// Robs one of the islands the steal slot offered: a tenth of its gold (at least 1000).
        /// </summary>
        private static void Steal(GameRequest r, CSSteal m)
        {
            PlayerState p = r.Player;
            List<string> offered = p.StealOffered;
            PlayerState target = r.World.Find(m.charId);
            if (offered == null || target == null || !offered.Contains(target.Id))
            {
                r.Fail(SystemCodes.TipMessage, "There is no steal to make.");
                return;
            }
            p.StealOffered = null;
            int taken = target.LoseGold(ServerWorld.StealValue(target));
            p.Grant(r.Data, PlayerState.GoldOfGift, taken, r.Now);
            p.StealTotal++;
            if (taken > 0)
            {
                p.StealSuccess++;
                p.StealTotalMoney += taken;
            }
            else
            {
                p.StealFailed++;
            }
            target.BeStealed++;
            p.Progress(r.Data, 6);
            Suffered(r, target, MessageKinds.Steal, taken);
            r.ReplyCharacter();
            r.Reply(new SCSteal { result = taken > 0 ? 1 : 2, eventCharInfo = r.World.CharInfo(target, p, r.Now), moneyBonus = taken });
        }

        private static bool CanLaunchWanted(GameRequest r, string targetId)
        {
            PlayerState target = r.World.Find(targetId);
            return r.Player.WantedTokens > 0 && target != null && target != r.Player && target.WantedUntil <= r.Now;
        }

        /// <summary>
        /// Spends a wanted poster on a rival: for the Wanted table's time, attacks on it pay a
        /// share of the bounty.
        /// </summary>
        private static void LaunchWanted(GameRequest r, CSLaunchWanted m)
        {
            if (!CanLaunchWanted(r, m.targetId))
            {
                r.Reply(new SCLaunchWanted { result = false, targetId = m.targetId ?? string.Empty });
                return;
            }
            PlayerState target = r.World.Find(m.targetId);
            r.Player.WantedTokens--;
            target.WantedUntil = r.Now + r.Data.Wanted.wantedTmpls[0].wantedTime * 1000L;
            target.WantedBy = r.Player.Name;
            target.WantedHits = 0;
            r.ReplyCharacter();
            r.Reply(new SCLaunchWanted { result = true, targetId = target.Id });
        }
    }
}
