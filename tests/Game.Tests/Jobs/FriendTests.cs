/*
 * Drives the game's player program end to end against an in-process game server for the friend
 * features: free energy, invites, recall, the Facebook link, the two ranks and wanted posters.
 * ReturningPlayer seeds a running server under the world's lock before GameRun starts the player
 * against it. Each test logs in, opens a home menu item by its grid index and waits for text on
 * the dumped screen. It then checks three things: the screen, the player's log for "app request
 * sent to" lines, and the account's server state, read again under the same lock.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using GameServer;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// Friends and ranks: free energy, invites, recall, the Facebook link, the star and bad ranks,
    /// wanted posters and the newbie energy.
    /// </summary>
    [Collection("Jobs")]
    public class FriendTests
    {
        /// <summary>
        /// The home grid path template; Open fills {0} with an item index, so item 5 gives
        /// "Face_Menus/Grid/UIMenuItem#5/Background".
        /// </summary>
        private const string Menu = "Face_Menus/Grid/UIMenuItem#{0}/Background";
        /// <summary>
        /// Grid indices of the home menu items these tests open.
        /// </summary>
        private const int FreeEnergyItem = 5, InviteItem = 6, BadRankItem = 7, RankItem = 8;

        /// <summary>
        /// A server where the account ("fb:1001" or "dev:bob") has played before: its guides are
        /// done, so home shows the menu. Zoe has been away ten days; Captain R attacked 3 times and
        /// Lady Luna once.
        /// </summary>
        private static GameServerHost ReturningPlayer(string account, Action<PlayerState> seed = null)
        {
            GameServerHost server = new GameServerHost();
            // Port 0 is passed just as GameRun does when it makes its own server; the run reads
            // the actual address from server.Url.
            server.Start(0);
            // The server is already running, so seeding takes the world's lock like every other
            // read or write of it here.
            lock (server.World)
            {
                long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                PlayerState p = GameRun.Returning(server, account, now);
                bool first;
                // 10 * 86400000 ms is ten days, which puts Zoe past the week the recall test looks
                // for.
                PlayerState zoe = server.World.SignIn("dev:zoe", false, now - 10 * 86400000L, out first);
                zoe.Name = "Zoe";
                zoe.LastSeen = now - 10 * 86400000L;
                // Enemy records are keyed by player id; the bad rank test expects 10001 (3
                // attacks) to be listed above 10002 (1 attack).
                p.Enemies["10001"] = new PlayerState.EnemyRecord { AttackTimes = 3, LastAttackTime = now };
                p.Enemies["10002"] = new PlayerState.EnemyRecord { AttackTimes = 1, LastAttackTime = now };
                if (seed != null)
                {
                    // The seed runs last and inside the lock, so it can override the defaults
                    // above; the wanted test uses it to set one poster.
                    seed(p);
                }
            }
            // The server stays running; GameRun.Dispose stops it.
            return server;
        }

        private static PlayerState Player(GameRun run, string account)
        {
            lock (run.Server.World)
            {
                // Accounts is read under the world's lock because the server may change it while
                // the player acts.
                return run.Server.World.Accounts[account];
            }
        }

        /// <summary>Signs in through the Facebook button (the player runs with --fb-user 1001).</summary>
        private static string LoginWithFacebook(GameRun run)
        {
            run.WaitFor("FaceBookButton");
            run.Do("click FaceBookButton");
            run.ThroughOpeningToHome();
            // Home's notice window has to be closed before any menu can be reached, so the
            // returned screen is home without it.
            return CloseNotice(run);
        }

        /// <summary>The game's notices open over home after a login; the user closes them.</summary>
        private static string CloseNotice(GameRun run)
        {
            run.WaitFor("Window_Notice");
            run.Do("click Window_Notice/IconButton_Close");
            return run.Do("screen");
        }

        private static string Open(GameRun run, int item, string window)
        {
            run.Do("click " + string.Format(Menu, item));
            // Returns the first screen dump that contains the window text, or throws after
            // WaitFor's timeout.
            return run.WaitFor(window);
        }

        /// <summary>The row of the named friend shows this button.</summary>
        private static bool RowShows(string screen, string name, string button)
        {
            // Matches only when the button line is followed directly, across one line break, by
            // the row's name label. Name and button are inserted into the pattern as they are.
            return Regex.IsMatch(screen, "\\[button\\] DataGroup/" + button + "\\s*\\n\\s*Label_PlayerName \"" + name + "\"");
        }

        [Fact]
        public void FreeEnergyIsTakenFromAFriendAndGivenOnceADay()
        {
            using (GameRun run = new GameRun("1001", ReturningPlayer("fb:1001")))
            {
                string home = LoginWithFacebook(run);
                // A returning player starts with 50 energy, and each gift taken adds 5.
                Assert.Contains("Item_Engery/Label \"50\"", home);
                string list = Open(run, FreeEnergyItem, "Captain R");
                Assert.True(RowShows(list, "Captain R", "Sprite_Get"), list);
                // A friend's row shows none of the invite slot's parts.
                Assert.DoesNotContain("NoDataGroup", list.Split("UIFreeEngeryItem").Single(r => r.Contains("\"Captain R\"")));

                // Captain R is expected to be the first row, so #1 addresses his Get button.
                run.Do("click List/UIFreeEngeryItem#1/DataGroup/Sprite_Get");
                string taken = run.WaitFor("Item_Engery/Label \"55\"");
                Assert.True(RowShows(taken, "Captain R", "Sprite_Send"), taken);

                // Counts the row markers before his name to find his row number. His own row's
                // marker comes before his name, so if he is first the count is 1 and the path ends
                // in UIFreeEngeryItem#1.
                string captainRow = "List/UIFreeEngeryItem#" + (Regex.Matches(taken.Substring(0, taken.IndexOf("\"Captain R\"")), "UIFreeEngeryItem").Count) + "/DataGroup/Sprite_Send";
                run.Do("click " + captainRow);
                // Gives the request time to reach the server before the log and the account are
                // checked.
                run.Do("wait 1");
                string given = run.Do("screen");
                Assert.Contains("app request sent to 10001", run.Log);
                // EnergySentToday holds the ids given to today, which is what keeps the Send
                // button from coming back.
                Assert.True(Player(run, "fb:1001").EnergySentToday.Contains("10001"));
                // Captain R sends its gift back; once taken, this day is done with him.
                Assert.True(RowShows(given, "Captain R", "Sprite_Get"), given);
                run.Do("click List/UIFreeEngeryItem#1/DataGroup/Sprite_Get");
                string done = run.WaitFor("Item_Engery/Label \"60\"");
                // After one take and one give, neither button remains on his row.
                Assert.False(RowShows(done, "Captain R", "Sprite_Send") || RowShows(done, "Captain R", "Sprite_Get"), done);
            }
        }

        [Fact]
        public void TwoFacebookFriendsAreInvitedAndOneWhoJoinsGivesTheRewardAndTheRequestGift()
        {
            using (GameRun run = new GameRun("1001", ReturningPlayer("fb:1001"), options: "--fb-invitable 2001,2002"))
            {
                LoginWithFacebook(run);
                Open(run, InviteItem, "Window_RequestReward");
                string window = run.WaitFor("User 2002");
                Assert.Contains("Invite all your friends for 50 energy, plus 5 for each friend who joins!", window);
                Assert.Contains("User 2001", window);

                run.Do("click Window_RequestReward/ToggleButton_Request");
                // The invite finished today's invite task: its reward window comes up.
                run.WaitFor("Window_RequestComplete");
                Assert.Contains("app request sent to 2001,2002", run.Log);
                // Invited keeps the ids in the order they were sent.
                Assert.Equal(new[] { "2001", "2002" }, Player(run, "fb:1001").Invited.Keys);

                // User 2001 joins, signing in with Facebook on another device.
                using (GameRun friend = new GameRun("2001", run.Server))
                {
                    friend.WaitFor("FaceBookButton");
                    friend.Do("click FaceBookButton");
                    friend.ThroughOpeningToHome();
                }
                // Restarts the server on its old port so the first player, which still points at
                // that address, can keep talking to it.
                run.Server.Start(run.Server.Port);

                // The get button ignores a tap within 3 seconds of the last one.
                run.Do("wait 3");
                run.Do("click Window_RequestComplete/ToggleButton_Get");
                run.WaitFor("Item_Engery/Label \"60\"");
                string gift = ActivityTests.OpenActivity(run, 1, "ToggleButton_Get");
                // One of five: only User 2001 has joined.
                Assert.Contains("Label_Progress \"1/5\"", gift);
                run.Do("click ToggleButton_Get");
                run.WaitFor("Item_Engery/Label \"70\"");
                // InviteBonusTaken records which joined-friend step has been claimed.
                Assert.Contains(1, Player(run, "fb:1001").InviteBonusTaken);
            }
        }

        [Fact]
        public void RecallCallsBackAFriendAwayForAWeek()
        {
            using (GameRun run = new GameRun("1001", ReturningPlayer("fb:1001")))
            {
                LoginWithFacebook(run);
                // The activity bar: open it unless it shows; its third item is the daily tasks.
                if (!run.Do("screen").Contains("TopRight/Grid/UIActivityItem"))
                {
                    run.Do("wait 1");
                    run.Do("click IconButton_GiftBox");
                }
                run.WaitFor("TopRight/Grid/UIActivityItem");
                // Lets the bar settle before its third item is clicked.
                run.Do("wait 1.5");
                run.Do("click TopRight/Grid/UIActivityItem#3");
                run.WaitFor("Call a friend back");
                run.Do("click List/UITaskItem#2/SimpleButton_Go");
                run.WaitFor("Window_RecallFriends");
                // Zoe appears because she was seeded as away ten days.
                run.WaitFor("Label_Name \"Zoe\"");

                run.Do("click Window_RecallFriends/ToggleButton_Request");
                run.Do("wait 0.5");
                string after = run.Do("screen");
                Assert.DoesNotContain("Window_RecallFriends", after);
                // The same id must appear in both the sent request and the account's Recalled set.
                Assert.Contains("app request sent to 10005", run.Log);
                Assert.Contains("10005", Player(run, "fb:1001").Recalled);
            }
        }

        [Fact]
        public void APlayerNotLinkedMeetsTheNeedFacebookWindowAndLinksThere()
        {
            // The player runs with Facebook user 1001 while the account signs in as dev:bob, so
            // linking ties bob to fb:1001.
            using (GameRun run = new GameRun("1001", ReturningPlayer("dev:bob")))
            {
                run.LoginAs("bob");
                // LoginAs has already waited for the notices, so closing them here leaves the menu
                // reachable.
                CloseNotice(run);
                // Invite asks to connect first, whatever the server counts of the friends' gifts.
                Open(run, InviteItem, "Window_ConnectFacebook");
                run.Do("click Window_ConnectFacebook/IconButton_Close");
                Open(run, BadRankItem, "Captain R");
                run.Do("click List/UIBadRankItem#1");
                string need = run.WaitFor("Window_WantedNeedFB");
                Assert.Contains("Log in with Facebook to ask friends for help.", need);

                run.Do("click Window_WantedNeedFB/IconButton_Facebook");
                run.WaitFor("Window_SuccessCon");
                PlayerState bob = Player(run, "dev:bob");
                Assert.True(bob.IsFacebook);
                // After linking, the fb:1001 key returns bob's own PlayerState rather than a
                // second account.
                Assert.Same(bob, Player(run, "fb:1001"));
            }
        }

        [Fact]
        public void StarRankListsThePlayersByStars()
        {
            using (GameRun run = new GameRun("1001", ReturningPlayer("fb:1001")))
            {
                LoginWithFacebook(run);
                string rank = Open(run, RankItem, "Window_Rank");
                // The rank window opens before its rows arrive, so the test waits for a name and
                // reads that screen instead.
                rank = run.WaitFor("Old Tom");
                // Order is checked by position in the screen text: Old Tom above Lady Luna above
                // Captain R.
                int tom = rank.IndexOf("\"Old Tom\""), luna = rank.IndexOf("\"Lady Luna\""), captain = rank.IndexOf("\"Captain R\"");
                Assert.True(tom < luna && luna < captain, rank);
                Assert.DoesNotContain("Not ranked yet", rank);
            }
        }

        [Fact]
        public void BadRankListsTheRivalsWhoAttackedMostFirst()
        {
            using (GameRun run = new GameRun("1001", ReturningPlayer("fb:1001")))
            {
                LoginWithFacebook(run);
                string rank = Open(run, BadRankItem, "Captain R");
                // [\s\S]* spans line breaks, so this checks each rival's attack count and that 3
                // attacks come before 1.
                Assert.Matches("\"Captain R\"[\\s\\S]*Label_AttackNum \"3\"[\\s\\S]*\"Lady Luna\"[\\s\\S]*Label_AttackNum \"1\"", rank);
                // Seeded players hold no posters.
                Assert.Contains("Wanted Posters：0", rank);
                Assert.DoesNotContain("No rivals yet.", rank);
                Assert.DoesNotContain("Nobody has attacked you.", rank);

                // With no poster left, picking a rival explains what a poster does.
                run.Do("click List/UIBadRankItem#1");
                string intro = run.WaitFor("Window_WantedIntroduce");
                Assert.Contains("Put a bounty on a rival who attacked you.", intro);
            }
        }

        [Fact]
        public void AWantedPosterIsPutOnARivalFromTheBadRankWithFriendsAskedToHelp()
        {
            // Seeds one poster and two Facebook friends who play the game, 1002 and 1003.
            using (GameRun run = new GameRun("1001", ReturningPlayer("fb:1001", p => p.WantedTokens = 1), options: "--fb-friends 1002,1003"))
            {
                LoginWithFacebook(run);
                Assert.Contains("Wanted Posters：1", Open(run, BadRankItem, "Captain R"));
                run.Do("click List/UIBadRankItem#1");
                // Two confirmations, then the Facebook friends who play are asked to help.
                run.WaitFor("Use a Wanted Poster now?");
                run.Do("click Btn_Submit");
                run.WaitFor("Btn_Submit \"Yes\"");
                run.Do("click Btn_Submit");
                string ask = run.WaitFor("Window_RequestWanted");
                Assert.Contains("Label_Name \"User 1003\"", ask);

                run.Do("click Window_RequestWanted/ToggleButton_Request");
                // The poster count drops from 1 to 0 once friends are asked.
                run.WaitFor("Wanted Posters：0");
                // The enemy's row in the bad rank now tells it is wanted.
                run.WaitFor("\"Already wanted.\"");
                Assert.Contains("app request sent to 1002,1003", run.Log);
                lock (run.Server.World)
                {
                    // Row #1 is enemy 10001; its WantedBy is set to the name of the player who put
                    // up the poster.
                    Assert.Equal(Player(run, "fb:1001").Name, run.Server.World.ById["10001"].WantedBy);
                }
            }
        }
    }
}
