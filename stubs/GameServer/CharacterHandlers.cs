// Stand-in for the game's server: character, guide, red tips, notices, offline bonus, evaluation and gift codes.
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Template;

namespace GameServer
{
    /// <summary>
    /// Answers the character-level requests: entering the game, renaming, the guide's progress,
    /// red badges, notices, the offline bonus, the rating prompt and gift codes.
    /// </summary>
    internal static class CharacterHandlers
    {
        /// <summary>
        /// The notices this server posts; the version changes when they do.
        /// </summary>
        private const string NoticeVersion = "1";

        private static readonly string[][] Notices =
        {
            new[] { "Welcome!", "Spin, build and explore.", "Spin the wheel for coins, build all five spots, then sail on to the next island.", "" },
            new[] { "Shields", "Keep a shield up.", "A shield blocks one attack. You can hold up to three.", "" },
        };

        public static void Register(HandlerTable t)
        {
            t.On<CSEnterGame>(EnterGame);
            t.On<CSPing>((r, m) => { });
            t.On<CSReportDevice>((r, m) => { });
            t.On<CSUpdateCharacter>(UpdateCharacter);
            t.On<CSLoginCharacter>(LoginCharacter);
            t.On<CSEvmeRioToBindFB>(BindFacebook);
            t.On<CSExchangeGiftCode>(ExchangeGiftCode);
            t.On<CSRedTips>(RedTips);
            t.On<CSSingleRedTips>(SingleRedTips);
            t.On<CSNotice>(Notice);
            t.On<CSOfflineBonus>(OfflineBonus);
            t.On<CSReceiveOfflineBonus>(ReceiveOfflineBonus);
            t.On<CSEvaluation>(Evaluation);
            t.On<CSNewbieCurStep>(NewbieCurStep);
            t.On<CSNewbieFinishStep>(NewbieFinishStep);
            t.On<CSNewbieFinishId>(NewbieFinishId);
            t.On<CSNewbieReceiveEnergy>(NewbieReceiveEnergy);
            t.On<CSWheelRecord>(WheelRecord);
        }

        /// <summary>
        /// The character, the current island with its buildings, and the chosen pet: what home
        /// shows first.
        /// </summary>
        private static void EnterGame(GameRequest r, CSEnterGame m)
        {
            r.ReplyCharacter();
            r.Reply(new SCIslandInfo { island = r.Player.ToIsland(), isNewIsland = 0, rank = r.World.StarRank(r.Player), rewardId = 0 });
            r.Reply(new SCPetSimpleInfo { curChoosedPet = r.Player.CurrentPet, state = PetState(r, r.Player.CurrentPet) });
        }

        internal static int PetState(GameRequest r, int petId)
        {
            return r.Player.PetLeftTime(petId, r.Now) > 0 ? 1 : 0;
        }

        /// <summary>
        /// Changes the fields the request sets (name, portrait, flag); an empty name is refused.
        /// </summary>
        private static void UpdateCharacter(GameRequest r, CSUpdateCharacter m)
        {
            Rename(r, m.characterNameSpecified ? m.characterName : null, m.photoIdSpecified ? m.photoId : (int?)null, m.flagIdSpecified ? m.flagId : (int?)null);
        }

        private static void LoginCharacter(GameRequest r, CSLoginCharacter m)
        {
            Rename(r, m.characterNameSpecified ? m.characterName : null, m.photoIdSpecified ? m.photoId : (int?)null, m.flagIdSpecified ? m.flagId : (int?)null);
        }

        private static void Rename(GameRequest r, string name, int? photo, int? flag)
        {
            if (name != null)
            {
                name = name.Trim();
                if (name.Length == 0 || name.Length > 24)
                {
                    r.Fail(SystemCodes.BubbleMessage, "That name cannot be used.");
                    return;
                }
                r.Player.Name = name;
            }
            if (photo.HasValue && photo.Value > 0)
            {
                r.Player.PhotoId = photo.Value;
            }
            if (flag.HasValue && flag.Value > 0)
            {
                r.Player.FlagId = flag.Value;
            }
            r.ReplyCharacter();
        }

        /// <summary>
        /// Binds a Facebook id to this player: 1 bound, 2 when that id already has its own player
        /// (the client then signs in with it).
        /// </summary>
        private static void BindFacebook(GameRequest r, CSEvmeRioToBindFB m)
        {
            if (string.IsNullOrEmpty(m.fbid) || string.IsNullOrEmpty(m.fbToken))
            {
                r.Reply(new SCEvmeRioToBindResult { flag = 0 });
                return;
            }
            string key = "fb:" + m.fbid;
            PlayerState owner;
            if (r.World.Accounts.TryGetValue(key, out owner) && owner != r.Player)
            {
                r.Reply(new SCEvmeRioToBindResult { flag = 2 });
                return;
            }
            r.World.Accounts[key] = r.Player;
            r.Player.IsFacebook = true;
            r.Reply(new SCEvmeRioToBindResult { flag = 1 });
        }

        /// <summary>
        /// A code from the server's table is granted once per player; any other is refused with the
        /// exchange error.
        /// </summary>
        private static void ExchangeGiftCode(GameRequest r, CSExchangeGiftCode m)
        {
            string code = (m.giftCode ?? string.Empty).Trim();
            int[] reward;
            if (!r.Data.GiftCodes.TryGetValue(code, out reward))
            {
                r.Fail(SystemCodes.ExchangeError, "This gift code is not valid.");
                return;
            }
            if (!r.Player.UsedGiftCodes.Add(code))
            {
                r.Fail(SystemCodes.ExchangeError, "This gift code has already been used.");
                return;
            }
            r.Player.Grant(r.Data, reward[0], reward[1], r.Now);
            r.ReplyCharacter();
            r.Fail(SystemCodes.BubbleMessage, "Gift code accepted: " + reward[1] + (reward[0] == PlayerState.Energy ? " energy" : reward[0] == PlayerState.Shield ? " shield" : " coins") + ".");
        }

        /// <summary>
        /// Badge types: 1 build, 2 map (piggy bank), 3 free energy, 4 friends, 5 mail, 6 settings,
        /// 7 login bonus, 8 invite reward, 9 luck wheel, 10 fire king, 11 recharge rebate,
        /// 12 limited offer (-1 when sold), 13 daily tasks.
        /// </summary>
        private static readonly int[] TipTypes = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };

        private static void RedTips(GameRequest r, CSRedTips m)
        {
            SCRedTips reply = new SCRedTips();
            foreach (int type in TipTypes)
            {
                reply.mRedTipInfos.Add(new MRedTipsInfo { type = type, times = TipCount(r, type) });
            }
            r.Reply(reply);
        }

        private static void SingleRedTips(GameRequest r, CSSingleRedTips m)
        {
            r.Reply(new SCUpdateRedTips { mRedTipInfos = new MRedTipsInfo { type = m.type, times = TipCount(r, m.type) } });
        }

        internal static int TipCount(GameRequest r, int type)
        {
            PlayerState p = r.Player;
            switch (type)
            {
                case 1:
                    int canBuild = 0;
                    foreach (MBuilding b in p.Buildings)
                    {
                        IslandTemplate next = r.Data.GetBuilding(p.IslandId, b.type, b.level + 1);
                        if (b.state != 1 && next != null && p.Gold >= next.costGold)
                        {
                            canBuild++;
                        }
                    }
                    return canBuild;
                case 2:
                    return (int)p.PiggyBank >= r.Data.DigMine.digMineConfigTemplate[0].coinLimit ? 1 : 0;
                case 3:
                    return p.EnergyWaitingFrom.Count;
                case 4:
                    return FriendHandlers.Friends(r).FindAll(f => f.state != 3).Count;
                case 5:
                    return p.Mail.Count;
                case 7:
                    return p.LoginBonusTaken ? 0 : 1;
                case 8:
                    return ActivityHandlers.InviteBonusesReady(r);
                case 9:
                    return p.LuckDraws;
                case 10:
                    return ActivityHandlers.FireKingPrizeReady(r) ? 1 : 0;
                case 11:
                    return ActivityHandlers.RebatesReady(r);
                case 12:
                    return p.LimitBoughtDay == DateTime.Now.Date ? -1 : 1;
                case 13:
                    return ActivityHandlers.TasksReady(r);
                case 15:
                    return ActivityHandlers.PiecesToPlace(r.Player);
                default:
                    return 0;
            }
        }

        private static void Notice(GameRequest r, CSNotice m)
        {
            SCAllNotice reply = new SCAllNotice { version = NoticeVersion, hasNew = m.version != NoticeVersion };
            foreach (string[] n in Notices)
            {
                reply.noticeInfos.Add(new MNoticeInfo { title = n[0], preContent = n[1], content = n[2], state = 1, url = n[3] });
            }
            r.Reply(reply);
        }

        private static OfflineBonusTemplate OfflineRow(GameRequest r, int days)
        {
            return r.Data.LoginBonus.offlineBonusTemplate.Find(t => t.offLineMin <= days && days <= t.offLineMax);
        }

        /// <summary>
        /// Whole days away before this login; 0 when none, or once the bonus is taken.
        /// </summary>
        private static void OfflineBonus(GameRequest r, CSOfflineBonus m)
        {
            r.Reply(new SCOfflineBonus { offlineDays = OfflineRow(r, r.Player.OfflineDays) == null ? 0 : r.Player.OfflineDays });
        }

        private static void ReceiveOfflineBonus(GameRequest r, CSReceiveOfflineBonus m)
        {
            OfflineBonusTemplate row = OfflineRow(r, r.Player.OfflineDays);
            if (row == null || row.id != m.bonusId)
            {
                r.Fail(SystemCodes.BubbleMessage, "There is no offline bonus to collect.");
                return;
            }
            r.Player.OfflineDays = 0;
            r.Player.Grant(r.Data, row.reward1Type, row.reward1Count, r.Now);
            r.Player.Grant(r.Data, row.reward2Type, row.reward2Count, r.Now);
            r.ReplyCharacter();
            r.Reply(new SCReceiveOfflineBonus { bonusId = row.id });
        }

        /// <summary>
        /// The rating prompt was answered: a rating (flag 1) earns the Evaluation table's coins once;
        /// either way it is not asked again.
        /// </summary>
        private static void Evaluation(GameRequest r, CSEvaluation m)
        {
            if (m.flag == 1 && !r.Player.Evaluated)
            {
                EvaluationTemplate row = r.Data.Evaluation.evaluationTemplate[0];
                r.Player.Grant(r.Data, PlayerState.GoldOfGift, row.coinCount, r.Now);
                r.ReplyCharacter();
            }
            r.Player.Evaluated = true;
            r.Reply(new SCEvaluation { flag = true });
        }

        /// <summary>
        /// Where the guide stands: the guide and step reached, the guides finished, spins made in
        /// the guide and the island.
        /// </summary>
        private static void NewbieCurStep(GameRequest r, CSNewbieCurStep m)
        {
            PlayerState p = r.Player;
            SCNewbieCurStep reply = new SCNewbieCurStep
            {
                curId = p.GuideId,
                curStep = p.GuideStep,
                hasDrawedTimesInGuide = p.GuideSpins,
                isReceivedEnergy = p.GuideEnergyTaken,
                islandId = p.IslandId,
            };
            reply.hasFinishedList.AddRange(p.GuidesFinished);
            r.Reply(reply);
        }

        private static void NewbieFinishStep(GameRequest r, CSNewbieFinishStep m)
        {
            r.Player.GuideId = m.curId;
            r.Player.GuideStep = m.curStep;
        }

        private static void NewbieFinishId(GameRequest r, CSNewbieFinishId m)
        {
            if (!r.Player.GuidesFinished.Contains(m.finishedId))
            {
                r.Player.GuidesFinished.Add(m.finishedId);
            }
        }

        /// <summary>
        /// The guide's one-time gift: the first energy refill of the InitRole table and as many
        /// coins as the first build costs.
        /// </summary>
        private static void NewbieReceiveEnergy(GameRequest r, CSNewbieReceiveEnergy m)
        {
            if (r.Player.GuideEnergyTaken)
            {
                r.Reply(new SCNewbieReceiveEnergy { result = false, energyBonus = 0, moneyBonus = 0 });
                return;
            }
            int energy = r.Data.Restore.energyRestoreValue;
            IslandTemplate first = r.Data.GetBuilding(r.Player.IslandId, r.Player.Buildings[0].type, 1);
            int money = first == null ? 0 : first.costGold;
            r.Player.GuideEnergyTaken = true;
            r.Player.Grant(r.Data, PlayerState.Energy, energy, r.Now);
            r.Player.Grant(r.Data, PlayerState.GoldOfGift, money, r.Now);
            r.ReplyCharacter();
            r.Reply(new SCNewbieReceiveEnergy { result = true, energyBonus = energy, moneyBonus = money });
        }

        private static void WheelRecord(GameRequest r, CSWheelRecord m)
        {
            PlayerState p = r.Player;
            r.Reply(new SCWheelRecord
            {
                attackBrokenTimes = p.AttackBroken,
                attackDestroyTimes = p.AttackDestroy,
                attackTotalTimes = p.AttackTotal,
                attackGetMoney = p.AttackGetMoney,
                stealSuccessTimes = p.StealSuccess,
                stealFailedTimes = p.StealFailed,
                stealTotalTimes = p.StealTotal,
                stealTotalMoney = p.StealTotalMoney,
                defTimes = p.DefTimes,
                beBrokenTimes = p.BeBroken,
                beDestroyedTimes = p.BeDestroyed,
                beStealedTimes = p.BeStealed,
            });
        }
    }
}
