/*
 * Drives the game client through the newbie guide and the home menu's red badges against an
 * in-process game server, checking both the screen text the run reports and the server's own
 * player state. WaitOnServer is the bridge between the two: it polls the server world under its
 * lock and lets game time pass between polls, so a test can wait until the client's requests have
 * landed. The first test starts one host twice, so a second login finds the guide progress that
 * the first session saved. The badge test seeds a returning player on the server before any login
 * and reads badge counts out of the screen text with a regex.
 */
using System;
using System.Text.RegularExpressions;
using GameServer;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The newbie guide a new player walks, and the red badges on the home menu.
    /// </summary>
    [Collection("Jobs")]
    public class GuideTests
    {
        /// <summary>Waits (in game time) until the server's state of the account passes the check.</summary>
        internal static void WaitOnServer(GameRun run, string account, Func<PlayerState, bool> check)
        {
            // At most 40 polls with 0.25 seconds of game time after each, so about 10 seconds of
            // game time pass before giving up.
            for (int tries = 0; tries < 40; tries++)
            {
                // The check reads the world under the same lock the tests take for every other
                // read; the wait below runs outside it, so the server is not held up while game
                // time passes.
                lock (run.Server.World)
                {
                    // Accounts logged in by a typed name are keyed with the "dev:" prefix.
                    if (check(run.Server.World.Accounts["dev:" + account]))
                    {
                        return;
                    }
                }
                run.Do("wait 0.25");
            }
            // The whole run log goes into the failure, so the client's side of the exchange can be
            // read when the server never reached the state.
            throw new Xunit.Sdk.XunitException("the server never got there:\n" + run.Log);
        }

        [Fact]
        public void ANewPlayerIsTalkedToThenPointedAtTheWheelAndARestartResumesThereUpToTheMenu()
        {
            // Start(0) lets the host take a free port; the same host object is started again
            // below, and its world keeps gil.
            GameServerHost server = new GameServerHost();
            server.Start(0);
            using (GameRun run = new GameRun(server: server))
            {
                run.LoginAs("gil");
                Assert.Contains("Label_Content \"Welcome to your very own island!\"", run.WaitFor("Top_GuideTalk"));
                // Each tap on the talk backdrop moves to the chief's next line; the third tap ends
                // the talk.
                run.Do("click Top_GuideTalk/Bg_Block");
                Assert.Contains("Label_Content \"I'm Chief Momo. Let's make this place shine!\"", run.Do("screen"));
                run.Do("click Top_GuideTalk/Bg_Block");
                Assert.Contains("Label_Content \"Spin the wheel to win coins, energy and shields.\"", run.Do("screen"));
                run.Do("click Top_GuideTalk/Bg_Block");

                // After the talk the pointer shows alone, over the locked stage, and the server
                // must hold guide 1 at step 102 before this session closes, because the second
                // login depends on it.
                string pointer = run.WaitFor("Top_GuidePoint");
                Assert.DoesNotContain("Top_GuideTalk", pointer);
                Assert.Contains("Top_StageLock", pointer);
                WaitOnServer(run, "gil", p => p.GuideId == 1 && p.GuideStep == 102);
            }

            // Started again with gil's saved guide step still in the world, so the second login
            // goes straight to the pointer and skips the talk.
            server.Start(0);
            using (GameRun again = new GameRun(server: server))
            {
                again.LoginAs("gil");
                string pointer = again.WaitFor("Top_GuidePoint");
                Assert.DoesNotContain("Top_GuideTalk", pointer);
                again.Do("click Top_GuidePoint/Sprite_Collider");
                // One tap on the pointer spins once; the server then marks guide 1 finished and
                // counts one guide spin.
                WaitOnServer(again, "gil", p => p.GuidesFinished.Contains(1) && p.GuideSpins == 1);
                Assert.DoesNotContain("Top_GuidePoint", again.Do("screen"));

                // The third spin starts the build guide, which first hands out the newbie energy; its swipe to the island ends the guide, and
                // the menu and the gift box come at once, in the same session.
                string screen = again.Do("click Window_Notice/IconButton_Close");
                // At most 6 spins, each given 4 seconds of game time for the wheel to stop, until
                // the energy reward window shows.
                for (int spins = 0; !screen.Contains("Window_EngeryReward") && spins < 6; spins++)
                {
                    again.Do("click IconButton_Play");
                    again.Do("wait 4");
                    screen = again.Do("screen");
                }
                // The loop can also end on its limit, so this assertion is what fails when the
                // reward window never came.
                Assert.Contains("Out of energy?", screen);
                again.Do("click Window_EngeryReward/ToggleButton_Get");
                WaitOnServer(again, "gil", p => p.GuideEnergyTaken);
                // Taps through the build guide's talk one line at a time, with a second of game
                // time after each, until no talk is on screen.
                for (screen = again.WaitFor("Top_GuideTalk"); screen.Contains("Top_GuideTalk"); screen = again.Do("screen"))
                {
                    again.Do("click Top_GuideTalk/Bg_Block");
                    again.Do("wait 1");
                }
                again.Do("drag Sprite_WheelDrag -200 0");
                Assert.Contains("IconButton_GiftBox", again.WaitFor("IconButton_Menu"));
            }
        }

        /// <summary>The count on the badge of the home menu's item of that name; null when it has none.</summary>
        private static string Badge(string screen, string item)
        {
            // The badge label comes before the item's label in the screen text, separated by
            // whitespace and one token ending in "/Label"; for example 'Label_RedTipsNum "1"'
            // followed by '.../Label "Mail"' gives "1".
            Match badge = Regex.Match(screen, "Label_RedTipsNum \"(\\d+)\"\\s+\\S+/Label \"" + item + "\"");
            return badge.Success ? badge.Groups[1].Value : null;
        }

        [Fact]
        public void TheMenuBadgesWhatIsWaitingAndBuildingWithTheLastCoinsClearsTheBuildBadge()
        {
            GameServerHost server = new GameServerHost();
            server.Start(0);
            lock (server.World)
            {
                // Time is in Unix milliseconds, the base that Returning and AddMail take here.
                long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                PlayerState p = GameRun.Returning(server, "dev:rita", now);
                // 1,000 gift coins pay for exactly the one affordable spot, so the Build badge
                // shows 1 and building empties it.
                p.GoldGift = 1000;
                server.World.AddMail(p, 3, server.World.Find("10003"), now, PlayerState.Energy, 5);
            }
            using (GameRun run = new GameRun(server: server))
            {
                run.LoginAs("rita");
                run.WaitFor("Window_Notice");
                run.Do("click Window_Notice/IconButton_Close");
                run.Do("click IconButton_Menu");
                string menu = run.WaitFor("Label \"Settings\"");
                Assert.Equal("1", Badge(menu, "Build"));
                Assert.Equal("1", Badge(menu, "Mail"));
                Assert.Null(Badge(menu, "Settings"));

                // Build opens the island; its one affordable spot (1,000) takes the last coins.
                run.Do("click Face_Menus/Grid/UIMenuItem#2/Background");
                run.WaitFor("BtnBuild");
                run.Do("click BtnBuild");
                run.WaitFor("WindowBuilding");
                run.Do("click WindowBuilding/BuildingList/ItemListBuilding#1/Container/ItemBuilding#1");
                // Up to 20 polls with 0.25 seconds of game time between them; the counter fails
                // the test with the log rather than letting it loop forever.
                for (int tries = 0; Badge(run.Do("screen"), "Build") != null; tries++)
                {
                    Assert.True(tries < 20, "the build badge stayed:\n" + run.Log);
                    run.Do("wait 0.25");
                }
                // The Mail badge is still 1, so only the Build count followed the spent coins.
                Assert.Equal("1", Badge(run.Do("screen"), "Mail"));
            }
        }
    }
}
