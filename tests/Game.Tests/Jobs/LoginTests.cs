/*
 * Drives the game client through its login paths against in-process game servers: typed names,
 * Facebook sign-in with and without a configured user, quick login, a debug server list, logging
 * out, quitting, a lost connection, an idle ping and a server restarted without the old session.
 * ReturningPlayer seeds an account that has finished its guides before any login, so home opens
 * without the opening story, and LoginReturning types that name and waits for home. Each test
 * checks the screen text the run reports, its log or the server world read under its lock. The
 * extra hosts that two tests start themselves are stopped in finally blocks.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using GameServer;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// Sharing the "Jobs" collection with the other job test classes makes xUnit run these tests
    /// one after another rather than in parallel.
    /// </summary>
    [Collection("Jobs")]
    public class LoginTests
    {
        /// <summary>
        /// A server on a free port where the account has played before: its guides are done, so
        /// home shows the menu straight away, and its coins and energy are the given ones.
        /// </summary>
        private static GameServerHost ReturningPlayer(string account, int coins = 12345, int energy = 37)
        {
            GameServerHost server = new GameServerHost();
            // Start(0) takes a free port; Port and Url then report the one in use, which later
            // tests reuse.
            server.Start(0);
            lock (server.World)
            {
                PlayerState p = GameRun.Returning(server, account);
                // The name is "Old" plus the part after the colon, so "dev:bob" becomes "Oldbob"
                // and "fb:777" becomes "Old777".
                p.Name = "Old" + account.Substring(account.IndexOf(':') + 1);
                p.GoldGift = coins;
                p.EnergyCount = energy;
            }
            return server;
        }

        private static string LoginReturning(GameRun run, string account)
        {
            run.WaitFor("Input_RegAccount");
            // The name is typed without the "dev:" prefix, which the server adds to typed
            // accounts; no opening plays for a returning player, so home is the next scene.
            run.Do("type Input_RegAccount " + account);
            run.Do("click StartButton");
            return run.WaitFor("Face_Home");
        }

        [Fact]
        public void BootShowsTheLoginSceneAndAFirstLoginPlaysTheOpeningThenHome()
        {
            using (GameRun run = new GameRun())
            {
                string login = run.WaitFor("Scene_Login");
                Assert.Contains("StartButton", login);

                run.Do("type Input_RegAccount alice");
                run.Do("click StartButton");
                // A brand new account plays the opening story before home; returning accounts skip
                // it, as the empty-name test checks in the log.
                string opening = run.WaitFor("Once upon a time");
                Assert.Contains("Window_OpenAnim", opening);

                string home = run.ThroughOpeningToHome();

                Assert.Contains("Face_Home", home);
                // 10,000 is the coin count a new account starts with; the same figure marks carol
                // as new in the next test.
                Assert.Contains("10,000", home);
                lock (run.Server.World)
                {
                    // The typed name is stored under the "dev:" prefix.
                    Assert.True(run.Server.World.Accounts.ContainsKey("dev:alice"));
                }
            }
        }

        [Fact]
        public void AnEmptyNameIsRefusedAndEachNameIsItsOwnPlayer()
        {
            // One host holds bob from the start and serves both runs of this test.
            GameServerHost server = ReturningPlayer("dev:bob");
            using (GameRun run = new GameRun(server: server))
            {
                run.WaitFor("Input_RegAccount");
                // The quoted empty string types an empty account name.
                run.Do("type Input_RegAccount \"\"");
                run.Do("click StartButton");
                // The server refuses a login with no account, and the login scene stays.
                run.WaitForLog("\"success\":false");
                Assert.Contains("Scene_Login", run.Do("screen"));

                // The coins and energy on the top face came back from the server in SCCharacterInfo.
                string home = LoginReturning(run, "bob");
                Assert.Contains("12,345", home);
                // 37 is the seeded energy, matched with its quotes so it cannot be found inside a
                // longer number.
                Assert.Contains("\"37\"", home);
                Assert.Contains("Oldbob", home);
                // Checking the whole log rather than the screen shows the opening window never
                // appeared at any point in this run.
                Assert.DoesNotContain("Window_OpenAnim", run.Log);
            }
            // Started again on the port it already had, with bob still in its world, for a second
            // run.
            server.Start(server.Port);
            using (GameRun run = new GameRun(server: server))
            {
                run.WaitFor("Input_RegAccount");
                run.Do("type Input_RegAccount carol");
                run.Do("click StartButton");
                // carol is new, so she plays the opening and gets the starting 10,000 coins rather
                // than bob's 12,345.
                string home = run.ThroughOpeningToHome();
                Assert.Contains("10,000", home);
                Assert.DoesNotContain("12,345", home);
                lock (server.World)
                {
                    // Two accounts must be two separate player objects, not one shared state.
                    Assert.NotSame(server.World.Accounts["dev:bob"], server.World.Accounts["dev:carol"]);
                }
            }
        }

        [Fact]
        public void AFirstFacebookLoginSignsInTheGivenUserUnderItsProfileName()
        {
            // fbUser gives the run a Facebook user id to sign in as; the server keys that account
            // as "fb:" plus the id.
            using (GameRun run = new GameRun(fbUser: "5551234"))
            {
                run.WaitFor("FaceBookButton");
                run.Do("click FaceBookButton");
                string home = run.ThroughOpeningToHome();
                Assert.Contains("Face_Home", home);
                // A first Facebook login takes the name of the user's Facebook profile.
                run.WaitForLog("charName  User 5551234");
                lock (run.Server.World)
                {
                    Assert.True(run.Server.World.Accounts["fb:5551234"].IsFacebook);
                    Assert.Equal("User 5551234", run.Server.World.Accounts["fb:5551234"].Name);
                }
            }
        }

        [Fact]
        public void WithoutAFacebookUserTheLoginIsCancelledAndQuickLoginPlays()
        {
            // Without fbUser the Facebook sign-in cannot finish, and the failure is shown on the
            // login scene.
            using (GameRun run = new GameRun())
            {
                run.WaitFor("FaceBookButton");
                run.Do("click FaceBookButton");
                string cancelled = run.WaitFor("Could not connect to Facebook.");
                Assert.Contains("Scene_Login", cancelled);

                run.Do("wait 1");
                run.Do("click QuickButton");
                // Quick login first offers to link an account; closing that window goes on with
                // the quick login.
                string commit = run.WaitFor("Window_QuickCommit");
                Assert.Contains("Never lose your progress", commit);
                run.Do("click IconButton_Close");
                string home = run.ThroughOpeningToHome();
                Assert.Contains("Face_Home", home);
                lock (run.Server.World)
                {
                    // A quick login creates a "dev:" account with a generated name; longer than 20
                    // characters, it is told apart from short typed names such as "dev:alice".
                    Assert.Contains(run.Server.World.Accounts.Keys, k => k.StartsWith("dev:") && k.Length > 20);
                }
            }
        }

        [Fact]
        public void ADebugBuildListsTheServersAndLogsInToTheSelectedOne()
        {
            // A second host, offered in the debug server list beside the existing entry.
            GameServerHost elsewhere = new GameServerHost();
            elsewhere.Start(0);
            // editData is handed the run's resources folder and edits its config files before the
            // game reads them.
            Action<string> debugData = resources =>
            {
                string app = Path.Combine(resources, "Configs", "AppConfig.json");
                // The replacement needs the exact text with one space after the colon; otherwise
                // the flag stays off and SelectBox2 never shows.
                File.WriteAllText(app, File.ReadAllText(app).Replace("\"isDebug\": false", "\"isDebug\": true"));
                string list = Path.Combine(resources, "Configs", "ios_service.json");
                string text = File.ReadAllText(list);
                // Matches the first brace-delimited object that starts with serverName, holding no
                // nested braces; the new entry goes right after it with a leading comma, so the
                // JSON array stays valid.
                Match local = Regex.Match(text, "\\{ *\"serverName\"[^}]*\\}");
                File.WriteAllText(list, text.Replace(local.Value, local.Value + ",\n    { \"serverName\": \"Elsewhere\", \"url\": \"" + elsewhere.Url + "\" }"));
            };
            try
            {
                using (GameRun run = new GameRun(editData: debugData))
                {
                    // The server list shows only in a debug build, with both names in it.
                    string login = run.WaitFor("SelectBox2");
                    Assert.Contains("\"Local\"", login);
                    Assert.Contains("\"Elsewhere\"", login);

                    // Picking the second box selects Elsewhere, so dora must be created on that
                    // host and not on the run's own.
                    run.Do("click SelectBox2");
                    run.Do("type Input_RegAccount dora");
                    run.Do("click StartButton");
                    string home = run.ThroughOpeningToHome();
                    Assert.Contains("Face_Home", home);
                    lock (elsewhere.World)
                    {
                        Assert.True(elsewhere.World.Accounts.ContainsKey("dev:dora"));
                    }
                    lock (run.Server.World)
                    {
                        Assert.False(run.Server.World.Accounts.ContainsKey("dev:dora"));
                    }
                }
            }
            finally
            {
                // In finally, so the extra host ends even when an assertion fails.
                elsewhere.Stop();
            }
        }

        [Fact]
        public void LogOutFromSettingsReturnsToTheLoginScene()
        {
            GameServerHost server = ReturningPlayer("fb:777");
            // fb:777 was seeded as returning and the run signs in as Facebook user 777, so home
            // opens without the opening.
            using (GameRun run = new GameRun(fbUser: "777", server: server))
            {
                run.WaitFor("FaceBookButton");
                run.Do("click FaceBookButton");
                run.WaitFor("Face_Home");
                run.Do("click IconButton_Menu");
                // Menu entry 10 is settings, where the exit button sits.
                run.Do("click Face_Menus/Grid/UIMenuItem#10/Background");
                run.WaitFor("SimpleButtonExit");
                run.Do("click SimpleButtonExit");
                string login = run.WaitFor("FaceBookButton");
                Assert.DoesNotContain("Face_Home", login);
                lock (server.World)
                {
                    // Logging out ends the session on the server, so none is left.
                    Assert.Empty(server.World.Sessions);
                }
            }
        }

        [Fact]
        public void EscapeAsksBeforeQuittingCancelPlaysOnAndOkEndsTheRun()
        {
            GameServerHost server = ReturningPlayer("dev:erin");
            using (GameRun run = new GameRun(server: server))
            {
                LoginReturning(run, "erin");
                // Escape on home opens the quit alert.
                run.Do("key Escape");
                // The quit alert has no "Don't show again" box.
                Assert.DoesNotContain("Label_NoRemmind", run.WaitFor("Leave the island for now?"));
                run.Do("click Btn_Cancle");
                string playing = run.Do("screen");
                Assert.DoesNotContain("Leave the island for now?", playing);
                Assert.Contains("Face_Home", playing);

                run.Do("key Escape");
                run.WaitFor("Leave the island for now?");
                try
                {
                    // Submit quits the game; whether or not a reply arrives, Exited must be true
                    // afterwards.
                    run.Do("click Btn_Submit");
                }
                catch (Xunit.Sdk.XunitException)
                {
                    // The run ended before it could answer the command.
                }
                Assert.True(run.Exited);
            }
        }

        /// <summary>Runs the game half a second at a time until its log holds the text.</summary>
        [Fact]
        public void ALostConnectionIsReportedAndPlayGoesOnOnceTheServerIsBack()
        {
            GameServerHost server = ReturningPlayer("dev:finn");
            using (GameRun run = new GameRun(server: server))
            {
                LoginReturning(run, "finn");
                // Home's requests are answered (the notices come last) before the server goes.
                run.WaitFor("Window_Notice");
                // The host stops only after the notices show, so home's requests are already
                // answered and the mail request below is the first one to fail.
                server.Stop();
                run.Do("click IconButton_Menu");
                // Entry 9 opens mail, which needs the server.
                run.Do("click Face_Menus/Grid/UIMenuItem#9/Background");
                // The code's prompt slides in on the message top and goes away when its clip ends.
                run.WaitFor("MsgLabel \"Could not connect. Please try again.\"");
                // Two seconds of game time let the prompt's clip finish.
                run.Do("wait 2");
                Assert.DoesNotContain("Could not connect", run.Do("screen"));

                // The same host starts again on the same port, so its world and the session are
                // kept and the client's next request goes through.
                server.Start(server.Port);
                // Taken before the next request, so a later LastSeen proves the server saw that
                // request after it came back.
                long back = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                run.Do("click IconButton_Menu");
                run.Do("click Face_Menus/Grid/UIMenuItem#9/Background");
                // The same session is served again: the server saw the mail request after it came back.
                run.WaitForLog("SCShowMessage");
                Assert.Contains("Face_Home", run.Do("screen"));
                lock (server.World)
                {
                    Assert.True(server.World.Accounts["dev:finn"].LastSeen >= back);
                }
            }
        }

        [Fact]
        public void WhileIdleAPingGoesOutEveryFiftySecondsAndKeepsThePlayerSeen()
        {
            GameServerHost server = ReturningPlayer("dev:ida");
            using (GameRun run = new GameRun(server: server))
            {
                LoginReturning(run, "ida");
                run.Do("wait 5");
                // Five seconds after login, exactly one ping is in the log.
                Assert.Single(Regex.Matches(run.Log, "CSPing---"));
                long seen;
                lock (server.World)
                {
                    seen = server.World.Accounts["dev:ida"].LastSeen;
                }

                // 45 more seconds of game time, then at most ten half-second steps (5 seconds
                // more), must bring a second ping at the fifty-second interval.
                run.Do("wait 45");
                for (int i = 0; Regex.Matches(run.Log, "CSPing---").Count < 2; i++)
                {
                    Assert.True(i < 10, "no second ping:\n" + run.Log);
                    run.Do("wait 0.5");
                }
                // The second ping must move LastSeen past the value read after the first one.
                GuideTests.WaitOnServer(run, "ida", p => p.LastSeen > seen);
            }
        }

        [Fact]
        public void AServerThatLostTheSessionSaysSoOnAClearLoginSceneThatLogsInAgainAndSpins()
        {
            GameServerHost server = ReturningPlayer("dev:gus");
            // The port is kept so a fresh host can take it once this one stops.
            int port = server.Port;
            using (GameRun run = new GameRun(server: server))
            {
                LoginReturning(run, "gus");
                // Home's requests are answered (the notices come last) before the server goes.
                run.WaitFor("Window_Notice");
                server.Stop();
                // A new host on the same port starts with an empty world, holding neither the
                // session nor gus, and the client meets it on its next request.
                GameServerHost restarted = new GameServerHost();
                restarted.Start(port);
                try
                {
                    run.Do("click IconButton_Menu");
                    run.Do("click Face_Menus/Grid/UIMenuItem#9/Background");
                    // SCGameExceptionMsg LOGIN_ERROR: the game logs out to the login scene, cleared of
                    // home, and its reason goes to the message top.
                    string login = run.WaitFor("Your session has ended. Please log in again.");
                    Assert.Contains("StartButton", login);
                    Assert.DoesNotContain("Face_Home", login);
                    run.Do("type Input_RegAccount gus");
                    run.Do("click StartButton");
                    run.ThroughOpeningToHome();
                    // The restarted server knows gus no more: a new home starts the guide, whose
                    // pointer spins the wheel.
                    run.WaitFor("Top_GuideTalk");
                    // Three taps go through the three lines of the guide talk.
                    for (int i = 0; i < 3; i++)
                    {
                        run.Do("click Top_GuideTalk/Bg_Block");
                    }
                    run.WaitFor("Top_GuidePoint");
                    run.Do("click Top_GuidePoint/Sprite_Collider");
                    // The wheel result in the log shows the new session works all the way to a
                    // spin.
                    run.WaitForLog("[GC]SCWheelResult");
                    lock (restarted.World)
                    {
                        // Only the new login's session exists on the restarted host.
                        Assert.Single(restarted.World.Sessions);
                        Assert.True(restarted.World.Accounts.ContainsKey("dev:gus"));
                    }
                }
                finally
                {
                    // In finally, so the restarted host ends even when an assertion fails.
                    restarted.Stop();
                }
            }
        }
    }
}
