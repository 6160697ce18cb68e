// Stand-in for the game's server: friends, free energy, recall, invites, mail and the star rank.
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Template;

namespace GameServer
{
    /// <summary>
    /// The friends of a player are the other players of this server (the seeded neighbours too).
    /// Free energy follows the InitFriend table; mail holds attacks, steals and rewards.
    /// </summary>
    internal static class FriendHandlers
    {
        private const int StaticInviteTask = 1, StaticRecallTask = 2;

        public static void Register(HandlerTable t)
        {
            t.On<CSFreeEnergyFriends>((r, m) => ReplyFriends(r));
            t.On<CSGiveFriendFreeEnergy>(GiveEnergy);
            t.On<CSReceiveFriendFreeEnergy>(ReceiveEnergy);
            t.On<CSReCallFriendList>(RecallList);
            t.On<CSReCallFriend>(Recall);
            t.On<CSInviteFriendList>(InviteList);
            t.On<CSInviteFriend>(Invite);
            t.On<CSInviteTheReward>(InviteReward);
            t.On<CSReqMessage>(ShowMail);
            t.On<CSGetBonusInfo>(MailBonus);
            t.On<CSRankStar>(RankStar);
        }

        /// <summary>
        /// Every player of this server with its place by stars, the asking player among them.
        /// </summary>
        private static void RankStar(GameRequest r, CSRankStar m)
        {
            SCRankStar reply = new SCRankStar();
            foreach (PlayerState p in r.World.ById.Values)
            {
                reply.starInfoList.Add(new MStartRankInfo { rank = r.World.StarPlace(p), starRankInfo = r.World.SimpleInfo(p, r.Player, r.Now) });
            }
            reply.starInfoList.Sort((a, b) => a.rank.CompareTo(b.rank));
            r.Reply(reply);
        }

        /// <summary>
        /// Each friend with its free energy state: 1 energy to take, 2 may send, 3 done today.
        /// </summary>
        internal static List<MFriendInfo> Friends(GameRequest r)
        {
            List<MFriendInfo> list = new List<MFriendInfo>();
            foreach (PlayerState other in r.World.Others(r.Player))
            {
                int state = r.Player.EnergyWaitingFrom.Contains(other.Id) ? 1 : r.Player.EnergySentToday.Contains(other.Id) ? 3 : 2;
                list.Add(new MFriendInfo { thridUUID = other.Id, name = other.Name, vip = other.IsVip(r.Now), state = state });
            }
            return list;
        }

        private static void ReplyFriends(GameRequest r)
        {
            SCFreeEnergyFriends reply = new SCFreeEnergyFriends();
            reply.friendInfos.AddRange(Friends(r));
            r.Reply(reply);
        }

        /// <summary>
        /// Sends a day's energy gift to one friend, or to every friend not yet sent to when no id is
        /// given. A neighbour sends its gift back.
        /// </summary>
        private static void GiveEnergy(GameRequest r, CSGiveFriendFreeEnergy m)
        {
            bool all = string.IsNullOrEmpty(m.thridUUID);
            int sent = 0;
            foreach (PlayerState other in r.World.Others(r.Player))
            {
                if ((all || other.Id == m.thridUUID) && !r.Player.EnergySentToday.Contains(other.Id))
                {
                    r.Player.EnergySentToday.Add(other.Id);
                    other.EnergyWaitingFrom.Add(r.Player.Id);
                    if (other.IsNeighbour)
                    {
                        r.Player.EnergyWaitingFrom.Add(other.Id);
                    }
                    sent++;
                }
            }
            if (sent == 0)
            {
                r.Fail(SystemCodes.BubbleMessage, "Energy was already sent today.");
            }
            ReplyFriends(r);
        }

        /// <summary>
        /// Takes the energy waiting from one friend, or from all when no id is given.
        /// </summary>
        private static void ReceiveEnergy(GameRequest r, CSReceiveFriendFreeEnergy m)
        {
            FriendTemplate rules = r.Data.FriendRules;
            bool all = string.IsNullOrEmpty(m.thridUUID);
            List<string> taken = new List<string>();
            foreach (string from in r.Player.EnergyWaitingFrom)
            {
                if (all || from == m.thridUUID)
                {
                    taken.Add(from);
                }
            }
            if (taken.Count == 0)
            {
                r.Fail(SystemCodes.BubbleMessage, "No energy is waiting.");
                ReplyFriends(r);
                return;
            }
            foreach (string from in taken)
            {
                r.Player.EnergyWaitingFrom.Remove(from);
                r.Player.Grant(r.Data, PlayerState.Energy, rules.freeDonateKey * rules.freeDonateCount, r.Now);
                r.Player.Progress(r.Data, 8);
            }
            r.ReplyCharacter();
            ReplyFriends(r);
        }

        /// <summary>
        /// Players away for the InitFriend recall days.
        /// </summary>
        private static List<PlayerState> Recallable(GameRequest r)
        {
            long away = r.Data.FriendRules.recallDays * 86400000L;
            return r.World.Others(r.Player).FindAll(p => !p.IsNeighbour && r.Now - p.LastSeen >= away);
        }

        private static void RecallList(GameRequest r, CSReCallFriendList m)
        {
            SCReCallFriendList list = new SCReCallFriendList();
            foreach (PlayerState p in Recallable(r))
            {
                list.friendInfos.Add(new MFriendInfo { thridUUID = p.Id, name = p.Name, vip = p.IsVip(r.Now), state = r.Player.Recalled.Contains(p.Id) ? 3 : 2 });
            }
            r.Reply(list);
            ReplyRecalled(r);
        }

        private static void ReplyRecalled(GameRequest r)
        {
            SCHasReCallFriendList has = new SCHasReCallFriendList();
            has.thridUUID.AddRange(r.Player.Recalled);
            r.Reply(has);
        }

        /// <summary>
        /// Calls absent friends back (no id: every one, as the client sends when all are chosen);
        /// when one returns, the caller gets a rewarded letter.
        /// </summary>
        private static void Recall(GameRequest r, CSReCallFriend m)
        {
            List<PlayerState> recallable = Recallable(r);
            List<string> ids = m.thridUUID.Count > 0 ? m.thridUUID : recallable.ConvertAll(p => p.Id);
            foreach (string id in ids)
            {
                if (recallable.Exists(p => p.Id == id) && r.Player.Recalled.Add(id))
                {
                    StaticTaskDone(r, StaticRecallTask);
                }
            }
            ReplyRecalled(r);
        }

        /// <summary>
        /// The friends invited; when an invite made earlier waits for its reward, the reward's
        /// state follows (show 0: not yet collected).
        /// </summary>
        private static void InviteList(GameRequest r, CSInviteFriendList m)
        {
            ReplyInvited(r);
            DailyTaskTemplate task = InviteTask(r);
            if (InviteDone(r, task) && !r.Player.TasksClaimed.Contains(task.taskId))
            {
                r.Reply(new SCInviteTheReward { show = 0 });
            }
        }

        private static DailyTaskTemplate InviteTask(GameRequest r)
        {
            return r.Data.DailyTask.dailyTaskTemplate.Find(t => t.triggerType == 1 && t.taskType == StaticInviteTask);
        }

        /// <summary>True when today's invite task is done (a friend invited).</summary>
        private static bool InviteDone(GameRequest r, DailyTaskTemplate task)
        {
            int progress;
            return task != null && r.Player.TaskProgress.TryGetValue(task.taskId, out progress) && progress >= task.maxProgress;
        }

        private static void ReplyInvited(GameRequest r)
        {
            SCInviteFriendList reply = new SCInviteFriendList();
            reply.friendIds.AddRange(r.Player.Invited.Values);
            r.Reply(reply);
        }

        /// <summary>
        /// Records the Facebook friends invited; one who joins sends the inviter a rewarded letter.
        /// </summary>
        private static void Invite(GameRequest r, CSInviteFriend m)
        {
            for (int i = 0; i < m.thridUUID.Count; i++)
            {
                string id = m.thridUUID[i];
                string name = i < m.thridName.Count ? m.thridName[i] : id;
                if (!string.IsNullOrEmpty(id))
                {
                    r.Player.Invited[id] = name;
                }
            }
            if (m.thridUUID.Count > 0)
            {
                StaticTaskDone(r, StaticInviteTask);
            }
            ReplyInvited(r);
        }

        /// <summary>
        /// Marks a daily task of trigger type 1 (invite, recall, VIP) as done today.
        /// </summary>
        internal static void StaticTaskDone(GameRequest r, int taskType)
        {
            foreach (DailyTaskTemplate task in r.Data.DailyTask.dailyTaskTemplate)
            {
                if (task.triggerType == 1 && task.taskType == taskType)
                {
                    r.Player.TaskProgress[task.taskId] = task.maxProgress;
                }
            }
        }

        /// <summary>
        /// The invite task's reward, once a day after inviting: show 1 once it is given; nothing to
        /// collect before an invite is refused.
        /// </summary>
        private static void InviteReward(GameRequest r, CSInviteTheReward m)
        {
            DailyTaskTemplate task = InviteTask(r);
            if (task != null && r.Player.TasksClaimed.Contains(task.taskId))
            {
                r.Reply(new SCInviteTheReward { show = 1 });
                return;
            }
            if (!InviteDone(r, task))
            {
                r.Fail(SystemCodes.BubbleMessage, "Invite a friend first.");
                return;
            }
            r.Player.TasksClaimed.Add(task.taskId);
            r.Player.Grant(r.Data, task.rewardType, task.rewardCount, r.Now);
            r.ReplyCharacter();
            r.Reply(new SCInviteTheReward { show = 1 });
        }

        private static void ShowMail(GameRequest r, CSReqMessage m)
        {
            List<MMessageInfo> mail = r.Player.Mail;
            if (mail.Count > 50)
            {
                mail.RemoveRange(0, mail.Count - 50);
            }
            SCShowMessage reply = new SCShowMessage();
            for (int i = mail.Count - 1; i >= 0; i--)
            {
                reply.msgInfos.Add(mail[i]);
            }
            r.Reply(reply);
        }

        /// <summary>
        /// Takes a letter's reward and removes the letter.
        /// </summary>
        private static void MailBonus(GameRequest r, CSGetBonusInfo m)
        {
            int index = r.Player.Mail.FindIndex(x => x.messageId == m.messageId);
            int[] reward;
            if (index < 0 || !r.Player.MailRewards.TryGetValue(m.messageId, out reward))
            {
                r.Fail(SystemCodes.BubbleMessage, "This letter has no reward.");
                return;
            }
            r.Player.Mail.RemoveAt(index);
            r.Player.MailRewards.Remove(m.messageId);
            r.Player.Grant(r.Data, reward[0], reward[1], r.Now);
            r.ReplyCharacter();
            r.Reply(new SCGetBonusSucc { messageId = m.messageId });
        }
    }
}
