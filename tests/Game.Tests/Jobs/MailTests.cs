/*
 * Tests mail, the notice windows and the player card by seeding an account on the server before
 * the client logs in, then driving the client through the home menu and checking screen text and
 * server state. ServerWithPlayer builds the host and seeds a returning player under the world
 * lock, with a callback for further setup; Player reads the account back from the world;
 * LoginPastNotices and MenuEntry take the client from login to a menu window. These helpers are
 * internal and so reachable from the other test classes of the assembly.
 */
using System;
using GameServer;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// Mail, notices and the player's own card, from a login typed at the player.
    /// </summary>
    [Collection("Jobs")]
    public class MailTests
    {
        /// <summary>
        /// A server whose account has finished the guide (so home shows its menu), seeded further
        /// by the test.
        /// </summary>
        internal static GameServerHost ServerWithPlayer(string account, Action<ServerWorld, PlayerState> seed = null)
        {
            GameServerHost server = new GameServerHost();
            // Start(0) takes a free port.
            server.Start(0);
            lock (server.World)
            {
                PlayerState p = GameRun.Returning(server, "dev:" + account);
                // The seed callback runs inside the lock, after the account exists, so it can add
                // mail or change fields while the world is held; null means no further setup.
                if (seed != null)
                {
                    seed(server.World, p);
                }
            }
            return server;
        }

        internal static PlayerState Player(GameRun run, string account)
        {
            // No lock is taken here; the tests take it whenever they read fields of the returned
            // player.
            return run.Server.World.Accounts["dev:" + account];
        }

        /// <summary>
        /// Logs in and closes the notices that open on entering home (they come a moment after
        /// home shows, and would otherwise push aside a window opened before them).
        /// </summary>
        internal static void LoginPastNotices(GameRun run, string account)
        {
            run.LoginAs(account);
            // The close tap comes only once the notice window is on screen, so it is sure to hit
            // it.
            run.WaitFor("Window_Notice");
            run.Do("click Window_Notice/IconButton_Close");
        }

        /// <summary>Opens the home menu and taps its n-th entry (9 mail, 10 settings).</summary>
        internal static void MenuEntry(GameRun run, int n)
        {
            run.Do("click IconButton_Menu");
            run.Do("click Face_Menus/Grid/UIMenuItem#" + n + "/Background");
        }

        [Fact]
        public void MailboxShowsAttacksStealsAndGiftsAndCollectingAGiftGrantsAndRemovesIt()
        {
            // Eleven attacks and steals, 5 hours apart, then the oldest mail, a gift: more mails
            // than the list has rows, so the gift is reached by dragging.
            GameServerHost server = ServerWithPlayer("mia", (w, p) =>
            {
                long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                // 3,600,000 ms is an hour: this gift, carrying 5 energy, is 60 hours old, while
                // the eleven below reach back only 50 hours (i from 0 to 10, 5 hours each), so the
                // gift is the oldest.
                w.AddMail(p, 3, w.Find("10003"), now - 60 * 3600000L, PlayerState.Energy, 5);
                for (int i = 0; i < 11; i++)
                {
                    // Kinds alternate with i: even i gives kind 1 and odd gives kind 2, each with
                    // the matching sender, so six of kind 1 and five of kind 2.
                    w.AddMail(p, i % 2 + 1, w.Find("1000" + (i % 2 + 1)), now - i * 5 * 3600000L);
                }
            });
            using (GameRun run = new GameRun(server: server))
            {
                LoginPastNotices(run, "mia");
                PlayerState mia = Player(run, "mia");
                // Energy is read before the gift is collected, so the gain can be checked as
                // exactly 5.
                int energy = mia.EnergyCount;
                MenuEntry(run, 9);

                string mailbox = run.WaitFor("Captain Rex attacked your island!");
                Assert.Contains("Lady Luna stole your coins!", mailbox);
                // The gift starts out below the visible rows.
                Assert.DoesNotContain("Old Tom accepted your invite!", mailbox);
                Assert.DoesNotContain("No mail yet.", mailbox);

                // Drags the list up by 300 at a time, at most six times, until the gift's text is
                // on screen.
                for (int i = 0; i < 6 && !run.Do("screen").Contains("Old Tom accepted your invite! Here is your energy."); i++)
                {
                    run.Do("drag List/UIMsgItem 0 300");
                }
                run.WaitFor("Old Tom accepted your invite! Here is your energy.");

                run.Do("click ToggleButton_Reward");
                // The reward window shows the gift's 5 energy as x5.
                Assert.Contains("x5", run.WaitFor("Window_ReceiveReward"));
                run.Do("click ToggleButton_Get");
                string after = run.WaitFor("Claimed!");

                Assert.Contains("Captain Rex attacked your island!", after);
                Assert.DoesNotContain("Old Tom accepted your invite!", after);
                lock (run.Server.World)
                {
                    // Twelve mails less the collected gift leaves 11, and energy rose by the
                    // gift's 5.
                    Assert.Equal(11, mia.Mail.Count);
                    Assert.Equal(energy + 5, mia.EnergyCount);
                }
            }
        }

        [Fact]
        public void RevengeOnAnAttackMailAsksForFacebookBeforeAWantedPoster()
        {
            GameServerHost server = ServerWithPlayer("ned", (w, p) =>
            {
                // A wanted token and one attack mail are seeded, yet revenge from a dev account
                // still stops at the Facebook prompt.
                p.WantedTokens = 1;
                w.AddMail(p, 1, w.Find("10001"), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
            });
            using (GameRun run = new GameRun(server: server))
            {
                LoginPastNotices(run, "ned");
                MenuEntry(run, 9);
                run.WaitFor("Captain Rex attacked your island!");

                run.Do("click IconButton_Wanted");

                Assert.Contains("Window_WantedNeedFB", run.WaitFor("Window_WantedNeedFB"));
            }
        }

        [Fact]
        public void NoticesFillTheNoticeWindowAndANoticeOpensItsText()
        {
            // No seed: the notices come from the server itself.
            using (GameRun run = new GameRun(server: ServerWithPlayer("nora")))
            {
                run.LoginAs("nora");

                string notices = run.WaitFor("Window_Notice");
                Assert.Contains("Welcome!", notices);
                Assert.Contains("Shields", notices);

                run.Do("click List/UINoticeItem");

                string detail = run.WaitFor("Window_NoticeDetail");
                Assert.Contains("Spin the wheel for coins, build all five spots, then sail on to the next island.", detail);
            }
        }

        [Fact]
        public void PlayerCardShowsStatsAndANewNameAndPictureReachTheHomeFace()
        {
            GameServerHost server = ServerWithPlayer("olga", (w, p) =>
            {
                // Seven stars and three attacks, which the card must show.
                p.StarCount = 7;
                p.AttackTotal = 3;
            });
            using (GameRun run = new GameRun(server: server))
            {
                LoginPastNotices(run, "olga");
                run.Do("click IconButton_Menu");
                run.Do("click Sprite_InfoBg");

                string card = run.WaitFor("Buildings damaged");
                Assert.Contains("Window_PlayerInfo/StarLabel \"7\"", card);
                // Carriage returns are dropped, so the check that the Attacks label ends its line
                // holds whatever line endings the screen text uses.
                Assert.Contains("Attacks\"\n", card.Replace("\r", string.Empty));
                Assert.Contains("StateLabel \"3\"", card);
                // A player seeded without a name shows one starting "Player1000".
                Assert.Contains("\"Player1000", card);

                run.Do("click EditNameButton");
                run.Do("type Input_UpdateAccount Olga");
                // The portraits show only once Edit is pressed.
                Assert.DoesNotContain("HeadIconList", card);
                run.Do("click EditButton");
                run.Do("click HeadIconList/Item_Image#3");
                // The card's IconButton sends the new name and portrait together.
                run.Do("click Window_PlayerInfo/IconButton");

                // The new name reaching the menu face shows the server took the change.
                run.WaitFor("Face_Menus/Label_Name \"Olga\"");
                PlayerState olga = Player(run, "olga");
                lock (run.Server.World)
                {
                    Assert.Equal("Olga", olga.Name);
                    // Only a change from the starting PhotoId of 1 is checked, not which id the
                    // third portrait has.
                    Assert.NotEqual(1, olga.PhotoId);
                }
            }
        }
    }
}
