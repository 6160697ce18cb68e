/*
 * Checks the settings window, opened from home's menu, and the pages it leads to. OpenSettings
 * logs the account in past its notices and opens menu entry 10 through helpers on MailTests, which
 * also supply the seeded server and the player's state. The toggle test keeps its player data in a
 * temporary folder of its own, so a second run can read the prefs the first run wrote, and deletes
 * the folder at the end. The gift code test counts refusals in the log with CountOf and waits for
 * windows to close with WaitGone.
 */
using System;
using System.IO;
using GameServer;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The settings window and the pages it opens, from a login typed at the player.
    /// </summary>
    [Collection("Jobs")]
    public class SettingsTests
    {
        private static string OpenSettings(GameRun run, string account)
        {
            MailTests.LoginPastNotices(run, account);
            MailTests.MenuEntry(run, 10);
            return run.WaitFor("WindowSetting");
        }

        [Fact]
        public void TogglesSwitchMuteTheMusicAndAreKeptAcrossARestart()
        {
            // A GUID makes the folder name unique, so no other run shares these prefs.
            string folder = Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N"));
            try
            {
                // Both runs get the same folder, so the second run starts with the PlayerPrefs the
                // first one saved.
                using (GameRun run = new GameRun(server: MailTests.ServerWithPlayer("pia"), folder: folder))
                {
                    string settings = OpenSettings(run, "pia");
                    Assert.Contains("\"Music\"", settings);
                    Assert.Contains("\"Notifications\"", settings);
                    // At first nothing is muted: the log holds no mute line.
                    Assert.DoesNotContain("[Audio] muted", run.Log);

                    // Each of the four toggles is tapped once, switching it off.
                    run.Do("click UISystemSettingItem1");
                    run.Do("click UISystemSettingItem2");
                    run.Do("click UISystemSettingItem3");
                    run.Do("click UISystemSettingItem4");

                    Assert.Contains("[Audio] muted", run.Log);
                }
                // The file is read after the first run's using block has disposed it. Each of the
                // four keys must then be stored as "s:false".
                string prefs = File.ReadAllText(Path.Combine(folder, "PersistentData", "PlayerPrefs.json"));
                foreach (string key in new[] { "NewOpenSound_1", "NewOpeVibration_1", "NewOpenSoundEffect_1", "NewOpenPush_1" })
                {
                    Assert.Contains("\"" + key + "\": \"s:false\"", prefs);
                }

                using (GameRun again = new GameRun(server: MailTests.ServerWithPlayer("pia"), folder: folder))
                {
                    // The saved mute is applied at start: the log shows it while the login scene
                    // is up, before any login.
                    again.WaitFor("Scene_Login");
                    Assert.Contains("[Audio] muted", again.Log);
                    OpenSettings(again, "pia");

                    // Tapping the first toggle again unmutes, and its key is saved as "s:true".
                    again.Do("click UISystemSettingItem1");

                    Assert.Contains("[Audio] unmuted", again.Log);
                }
                Assert.Contains("\"NewOpenSound_1\": \"s:true\"", File.ReadAllText(Path.Combine(folder, "PersistentData", "PlayerPrefs.json")));
            }
            finally
            {
                // The finally block removes the folder even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ProblemPageListsTheQuestionsWithTheirAnswers()
        {
            using (GameRun run = new GameRun(server: MailTests.ServerWithPlayer("quin")))
            {
                OpenSettings(run, "quin");

                run.Do("click SimpleButtonProblem");

                string faq = run.WaitFor("WindowProblem");
                Assert.Contains("How do I get more energy?", faq);
                Assert.Contains("A shield blocks one attack on your island. You can hold up to 3.", faq);
            }
        }

        [Fact]
        public void FeedbackOpensTheServersFeedbackPageInTheWebView()
        {
            using (GameRun run = new GameRun(server: MailTests.ServerWithPlayer("rosa")))
            {
                OpenSettings(run, "rosa");

                run.Do("click SimpleButtonFeedBack");

                run.WaitFor("WindowFeedback");
                string id = MailTests.Player(run, "rosa").Id;
                // The page shown is the server's own Url with the player's id as the uid
                // parameter.
                Assert.Contains("[UniWebView] show " + run.Server.Url + "/feedback?uid=" + id, run.Log);
            }
        }

        [Fact]
        public void GiftCodeKnownIsGrantedOthersAndAnEmptyFieldAreRefused()
        {
            using (GameRun run = new GameRun(server: MailTests.ServerWithPlayer("sam")))
            {
                OpenSettings(run, "sam");
                PlayerState sam = MailTests.Player(run, "sam");
                // The energy is read before any code is tried, so the final check is against this
                // number.
                int energy = sam.EnergyCount;

                run.Do("click SimpleButtonExchange");
                run.WaitFor("WindowExchange");
                // ENERGY50 is the code that is granted: 50 energy.
                run.Do("type Input_RegAccount ENERGY50");
                run.Do("click WindowExchange/SimpleButtonExchange");
                run.WaitFor("Gift code accepted: 50 energy.");
                WaitGone(run, "WindowExchange");

                run.Do("click SimpleButtonExchange");
                run.WaitFor("WindowExchange");
                // NOPE is an unknown code; after it, the window is reopened and sent with an empty
                // field.
                run.Do("type Input_RegAccount NOPE");
                run.Do("click WindowExchange/SimpleButtonExchange");
                WaitGone(run, "WindowExchange");
                run.Do("click SimpleButtonExchange");
                run.WaitFor("WindowExchange");
                run.Do("click WindowExchange/SimpleButtonExchange");
                // The log is polled up to 20 times at half a second each, until both refusals
                // (error code 5) have been logged.
                for (int tries = 0; tries < 20 && CountOf(run.Log, "errorcode :5errorReason") < 2; tries++)
                {
                    run.Do("wait 0.5");
                }

                // The refusal is a sliding top message; its slide has no length without the
                // prefab's clip, so it is gone within the frame: the log shows it reached the top.
                Assert.Equal(2, CountOf(run.Log, "errorcode :5errorReasonThis gift code is not valid."));
                lock (run.Server.World)
                {
                    // Only the accepted code changed anything: energy is up by exactly 50.
                    Assert.Equal(energy + 50, sam.EnergyCount);
                }
            }
        }

        /// <summary>Waits until the screen no longer shows the text (the window has closed).</summary>
        private static void WaitGone(GameRun run, string text)
        {
            // The screen is checked every half second, and the test fails after 40 tries, about 20
            // seconds.
            for (int tries = 0; run.Do("screen").Contains(text); tries++)
            {
                Assert.True(tries < 40, text + " stayed on the screen");
                run.Do("wait 0.5");
            }
        }

        private static int CountOf(string text, string part)
        {
            int count = 0;
            // The search restarts one character after each match, so overlapping matches are
            // counted too: "aa" in "aaa" counts 2. The comparison is ordinal.
            for (int at = text.IndexOf(part, StringComparison.Ordinal); at >= 0; at = text.IndexOf(part, at + 1, StringComparison.Ordinal))
            {
                count++;
            }
            return count;
        }
    }
}
