/*
 * Drives the game end to end through GameRun against an in-process server. Each test first seeds
 * an account on the server, then logs in as it. It then taps through screens with text commands
 * and waits for text to appear on the screen. Finally it checks the player's server record while
 * holding a lock on the world. Screen text lists objects by path with their label text in quotes,
 * and WaitFor returns the screen that matched. Shared helpers open the n-th icon of the activity
 * menu, poll until some text is gone, and read gold as gift gold plus charge gold.
 */
using System;
using System.IO;
using Assets.Scripts.Game.Message;
using GameServer;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The activity jobs: the activity menu on home and the windows it opens, the login reward,
    /// daily tasks, the puzzle, the rating prompt, the offline bonus and the ads, each driven at the
    /// player by a returning account whose guides are done.
    /// </summary>
    [Collection("Jobs")]
    public class ActivityTests
    {
        [Fact]
        public void TheGiftBoxListsTheRunningActivitiesAndAnIconOpensItsWindow()
        {
            using (GameRun run = new GameRun())
            {
                // The account must exist on the server before login, so it is seeded first.
                Seed(run, "lis");
                run.LoginAs("lis");
                string screen = OpenActivity(run, 1, "Window_RequestActivity");
                // Icon 1 is the request gift, and its window shows the invite tip.
                Assert.Contains("Label_TipTitle \"Invite friends and win prizes!\"", screen);
            }
        }

        [Fact]
        public void TheLoginRewardShowsTheDayReachedAndIsCollectedOnce()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState player = Seed(run, "lor");
                // The server world is also used by the server's own threads. Every read or write
                // of player state in these tests happens under its lock.
                lock (run.Server.World)
                {
                    // The last login was yesterday, on day 2. Logging in today should move the
                    // account to day 3 and offer that day's reward.
                    player.LastLoginDay = DateTime.Now.Date.AddDays(-1);
                    player.LoginDay = 2;
                }
                run.LoginAs("lor");
                string screen = OpenActivity(run, 2, "UILoginRewardItem");
                Assert.Contains("ToggleButton_Get \"Claim\"", screen);
                // Gold is read before claiming, so the reward can be checked as an increase of
                // exactly 5000.
                long gold = Gold(run, player);

                run.Do("click ToggleButton_Get");
                run.WaitFor("ToggleButton_Get \"Claimed\"");
                // A second tap on the claimed button must not pay again. Gold rises by 5000 only
                // once.
                run.Do("click ToggleButton_Get");
                // Half a second of game time lets a second request, if one were sent, reach the
                // server before the checks.
                run.Do("wait 0.5");
                lock (run.Server.World)
                {
                    Assert.Equal(3, player.LoginDay);
                    Assert.True(player.LoginBonusTaken);
                    Assert.Equal(gold + 5000, player.GoldGift + player.GoldCharge);
                }
            }
        }

        [Fact]
        public void ADailyTaskFinishedByPlayIsCollected()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState player = Seed(run, "tas");
                lock (run.Server.World)
                {
                    // The pet and its one snack are set up so that feeding it from the pet window
                    // completes the snack task.
                    player.IslandId = 2;
                    player.ResetBuildings(run.Server.World.Data);
                    player.PetSnackCount = 1;
                    player.Pets.Add(new MPetInfo { id = 1, level = 2 });
                    player.CurrentPet = 1;
                }
                run.LoginAs("tas");
                run.WaitFor("BottomRight/PetItem");
                run.Do("click BottomRight/PetItem");
                run.WaitFor("IconButton_Biscuits");
                run.Do("click IconButton_Biscuits");
                // The snack count falling to 0 shows that the feeding went through.
                run.WaitFor("Label_BiscuitsValue \"0\"");
                run.Do("click IconButton_Close");

                // Icon 3 is the tasks window. The snack task should read 1/1 after one feeding.
                string screen = OpenActivity(run, 3, "Label_Title \"Snack time\"");
                Assert.Contains("Label_Progress \"1/1\"", screen);
                run.Do("click SimpleButton_Get");
                WaitGone(run, "SimpleButton_Get");
                lock (run.Server.World)
                {
                    Assert.Contains(105, player.TasksClaimed);
                    Assert.Equal(2, player.BananaCount);
                }
            }
        }

        [Fact]
        public void TheLuckWheelStopsOnWhatWasDrawnAndShowsItsRules()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState player = Seed(run, "luc");
                lock (run.Server.World)
                {
                    // Only the seventh slot (5 bananas) can be drawn on this server.
                    foreach (Assets.Scripts.Game.Template.LuckWheelRewardTemplate slot in run.Server.World.Data.Activity.luckWheelRewardTemps)
                    {
                        slot.rate = slot.wheelId == 7 ? 1 : 0;
                    }
                }
                run.LoginAs("luc");
                // Icon 5 is the luck wheel, and the seeded account has one free turn.
                OpenActivity(run, 5, "Label_Tip \"Free turns: 1\"");
                run.Do("click ToggleButton_Start");
                string screen = run.WaitFor("Label_Title \"Lucky Wheel\"");
                Assert.Contains("Grid/UIRewardItem/Label_Count \"x5\"", screen);
                Assert.Contains("Label_Tip \"10 more spins to the next free turn\"", screen);
                lock (run.Server.World)
                {
                    // The free turn leaves the draw count at 0 and adds the 5 bananas that were
                    // drawn.
                    Assert.Equal(0, player.LuckDraws);
                    Assert.Equal(5, player.BananaCount);
                }

                // The reward window is closed first, and only then is the wheel's rule button
                // tapped.
                run.Do("click Window_GetReward/ToggleButton_Commit");
                run.Do("click ToggleButton_Rule");
                run.WaitFor("Window_LuckWheelRule");
            }
        }

        [Fact]
        public void TheFireKingShowsAttacksAndItsPrizeIsCollected()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState player = Seed(run, "fir");
                lock (run.Server.World)
                {
                    // With five attacks recorded, the window shows 5 and a rank of 1.
                    player.AttackTimes = 5;
                }
                run.LoginAs("fir");
                string screen = OpenActivity(run, 6, "ToggleButton_Reward");
                Assert.Contains("SimpleLabel_Fire/Skin/Label_Content \"5\"", screen);
                Assert.Contains("SimpleLabel_Rank/Skin/Label_Content \"1\"", screen);
                long gold = Gold(run, player);

                run.Do("click ToggleButton_Reward");
                // A bubble confirms the 500000-coin prize, and then the reward button disappears.
                run.WaitFor("Bubble \"You got Coins500000\"");
                WaitGone(run, "ToggleButton_Reward");
                lock (run.Server.World)
                {
                    Assert.True(player.FireKingPrizeTaken);
                    Assert.Equal(gold + 500000, player.GoldGift + player.GoldCharge);
                }
                run.Do("click ToggleButton_Rule");
                run.WaitFor("Window_FireKingRule");
            }
        }

        [Fact]
        public void ARechargeRebateStepReachedIsCollected()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState player = Seed(run, "reb");
                lock (run.Server.World)
                {
                    // Spending of 5 reaches the first rebate step, shown as NT$5. Taking it should
                    // record step 1 only.
                    player.TotalSpent = 5;
                }
                run.LoginAs("reb");
                string screen = OpenActivity(run, 7, "RechargeRewardItem");
                Assert.Contains("Label_Recharge \"5\"", screen);
                Assert.Contains("Label_Target \"NT$5\"", screen);
                long energy = player.EnergyCount;

                // Items are picked by their number in the list, counted from 1, so #1 is the first
                // step.
                run.Do("click List/RechargeRewardItem#1");
                run.WaitFor("Bubble \"You got Energy20\"");
                lock (run.Server.World)
                {
                    Assert.Contains(1, player.RebateTaken);
                    Assert.DoesNotContain(5, player.RebateTaken);
                    Assert.Equal(energy + 20, player.EnergyCount);
                }
            }
        }

        [Fact]
        public void TheLimitShopShowsTheDiscountAndItsBuyFailsUnpaid()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState player = Seed(run, "lim");
                run.LoginAs("lim");
                // Icon 4 is the limit shop.
                string screen = OpenActivity(run, 4, "Label_NowPrice");
                Assert.Contains("Label_NowPrice \"$2.99\"", screen);
                Assert.Contains("Label_RewardEnergy \"200\"", screen);
                run.Do("click ToggleButton_Buy");
                // No store payment completes in this run, so the purchase fails. The server still
                // holds exactly one order, marked unpaid.
                run.WaitFor("Purchase failed.");
                lock (run.Server.World)
                {
                    Assert.Single(player.Orders);
                    Assert.All(player.Orders.Values, o => Assert.False(o.Paid));
                }
            }
        }

        [Fact]
        public void FiveStarsOpensTheStorePageAndSendsTheRating()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState player = Seed(run, "fiv");
                lock (run.Server.World)
                {
                    // With 19 stars, placing the first building in the build list brings up the
                    // rating window.
                    player.StarCount = 19;
                }
                run.LoginAs("fiv");
                run.WaitFor("Sprite_WheelDrag");
                run.Do("drag Sprite_WheelDrag -50 0");
                run.WaitFor("BtnBuild");
                run.Do("click BtnBuild");
                run.WaitFor("WindowBuilding");
                run.Do("click WindowBuilding/BuildingList/ItemListBuilding#1/Container/ItemBuilding#1");

                string screen = run.WaitFor("Window_FiveStar");
                Assert.Contains("Label_CoinCount \"10000\"", screen);
                long gold = Gold(run, player);
                run.Do("click IconButton_Ok");
                WaitGone(run, "Window_FiveStar");
                // The window closes before the rating reaches the server.
                GuideTests.WaitOnServer(run, "fiv", p => p.Evaluated);
                // GameRun records Application.OpenURL calls in its log. The store page opened is
                // the server's /rate address.
                Assert.Contains("Application.OpenURL: " + run.Server.Url + "/rate", run.Log);
                lock (run.Server.World)
                {
                    Assert.True(player.Evaluated);
                    Assert.Equal(gold + 10000, player.GoldGift + player.GoldCharge);
                }
            }
        }

        [Fact]
        public void APlayerBackAfterDaysCollectsTheOfflineBonus()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState player = Seed(run, "off");
                lock (run.Server.World)
                {
                    // This sets the last visit to three days and one minute ago, in Unix
                    // milliseconds at 86400000 ms a day. The login therefore counts three whole
                    // days away.
                    player.LastSeen = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - 3 * 86400000L - 60000;
                }
                run.LoginAs("off");
                string screen = run.WaitFor("Window_OffLineBonus");
                // The bonus for those days is 20000 gold and 30 of the second reward.
                Assert.Contains("Bonus1/Label_Count \"20000\"", screen);
                Assert.Contains("Bonus2/Label_Count \"30\"", screen);
                long gold = Gold(run, player);
                run.Do("click IconButton_OK");
                WaitGone(run, "Window_OffLineBonus");
                lock (run.Server.World)
                {
                    // Taking the bonus clears the day count and adds the 20000 gold.
                    Assert.Equal(0, player.OfflineDays);
                    Assert.Equal(gold + 20000, player.GoldGift + player.GoldCharge);
                }
            }
        }

        [Fact]
        public void PuzzlePiecesAreSetTakenOffAndTheNewsIsRead()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState player = Seed(run, "puz");
                lock (run.Server.World)
                {
                    // The player holds piece 1 twice and piece 2 once. One news entry reports
                    // piece 2 from another player.
                    player.Fragments[1] = 2;
                    player.Fragments[2] = 1;
                    player.FragmentNews.Add(new MTreasureHuntMessageInfo { name = "Lady Luna", fragmentId = 2, time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
                }
                run.LoginAs("puz");
                OpenActivity(run, 8, "Window_Puzzle");
                // The newline and indent follow the screen text, where a piece item's count label
                // sits on the next line, nested under the item.
                run.WaitFor("UIPieceItem1\n        Label_Num \"2\"");

                run.Do("click UIPieceItem1");
                run.WaitFor("Window_UsePuzzlePiece");
                // Using a piece places it on the board. Its count drops from 2 to 1, and the
                // server marks piece 1 as activated.
                run.Do("click IconButton_Use");
                run.WaitFor("UIPieceItem1\n        Label_Num \"1\"");
                lock (run.Server.World)
                {
                    Assert.Contains(1, player.Activated);
                }

                // The piece flies to its place on the board (1.1 s) before that place takes a tap.
                run.Do("wait 1.5");
                // Tapping the placed piece on the board takes it off again. Its count returns to 2
                // and Activated is left empty.
                run.Do("click PieceItem1");
                run.WaitFor("UIPieceItem1\n        Label_Num \"2\"");
                lock (run.Server.World)
                {
                    Assert.Empty(player.Activated);
                }

                run.Do("click IconButton_Msg");
                run.WaitFor("Window_PuzzleMessage");
                string screen = run.WaitFor("Label_Desc");
                Assert.Contains("Label_Desc \"Lady Luna sent you piece 2!\"", screen);
            }
        }

        [Fact]
        public void APuzzlePieceIsGivenToAFriendPickedFromTheList()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState player = Seed(run, "giv");
                PlayerState friend;
                lock (run.Server.World)
                {
                    player.Fragments[1] = 2;
                    // The first other player is the friend expected at the top of the list, and
                    // the name check below confirms this.
                    friend = run.Server.World.Others(player)[0];
                }
                run.LoginAs("giv");
                OpenActivity(run, 8, "Window_Puzzle");
                run.WaitFor("UIPieceItem1\n        Label_Num \"2\"");

                run.Do("click UIPieceItem1");
                run.WaitFor("Window_UsePuzzlePiece");
                run.Do("click IconButton_Share");
                // The list shows names cut to nine widths: "Captain Rex" is the first row.
                string screen = run.WaitFor("Label_PlayerName \"Captain R\"");
                Assert.Equal("Captain Rex", friend.Name);
                Assert.Contains("Label_Desc \"Pick a friend to give a piece to.\"", screen);
                // Giving from the first row moves one piece 1 to the friend, so the player goes
                // from 2 to 1 and the friend holds 1. The friend also gets a news entry naming the
                // giver.
                run.Do("click List/UIPuzzleFriendItem#1/IconButton_Give");
                run.WaitFor("Bubble \"Piece sent!\"");
                run.WaitFor("UIPieceItem1\n        Label_Num \"1\"");
                // The list closes with its closing move, which may outlast the count's update.
                WaitGone(run, "Window_PuzzleFriendList");
                lock (run.Server.World)
                {
                    Assert.Equal(1, player.Fragments[1]);
                    Assert.Equal(1, friend.Fragments[1]);
                    Assert.Contains(friend.FragmentNews, n => n.name == player.Name && n.fragmentId == 1);
                }
            }
        }

        [Fact]
        public void AWholePuzzleGivesItsReward()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState player = Seed(run, "who");
                lock (run.Server.World)
                {
                    // Activating pieces 1 to 9 completes the board, so the reward button pays out.
                    for (int id = 1; id <= 9; id++)
                    {
                        player.Activated.Add(id);
                    }
                }
                run.LoginAs("who");
                OpenActivity(run, 8, "Window_Puzzle");
                run.WaitFor("UIPieceItem9\n        Label_Num \"0\"");
                long gold = Gold(run, player);
                run.Do("click IconButton_Reward");
                string screen = run.WaitFor("Window_PuzzleReward");
                Assert.Contains("RewardItem3/Label_Count \"1\"", screen);
                run.Do("click ToggleButton_Commit");
                run.WaitFor("Bubble \"Claimed!\"");
                WaitGone(run, "Window_PuzzleReward");
                lock (run.Server.World)
                {
                    // Claiming the reward clears the board and raises gold. The exact amount is
                    // not checked.
                    Assert.Empty(player.Activated);
                    Assert.True(player.GoldGift + player.GoldCharge > gold);
                }
            }
        }

        [Fact]
        public void LowEnergyShowsTheAdBubbleAndAWatchedAdGrantsEnergy()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState player = Seed(run, "ads");
                lock (run.Server.World)
                {
                    // With 5 energy the bubble shows, and a watched ad adds 10 to reach 15.
                    player.EnergyCount = 5;
                }
                run.LoginAs("ads");
                // Energy below 10 with an ad available: the bubble shows on home.
                run.WaitFor("Scene_Float/paopao");
                run.Do("click SimpleButton_Ok");
                run.Do("click Scene_Float/paopao");
                run.WaitFor("Window_AdTips");
                run.Do("click Btn_Sure");
                run.WaitFor("Bubble \"Energy + 10\"");
                string screen = run.WaitFor("Item_Engery/Label \"15\"");
                Assert.DoesNotContain("paopao", screen);
                lock (run.Server.World)
                {
                    Assert.Equal(15, player.EnergyCount);
                    // The server counts this ad against the day's total.
                    Assert.Equal(1, player.AdsToday);
                }
            }
        }

        [Fact]
        public void PastTheDailyAdCountNoEnergyIsGrantedAndTheBubbleStaysAway()
        {
            // A fresh folder for this run holds the device's saved prefs. The finally block
            // deletes it even if the test fails.
            string folder = Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N"));
            try
            {
                PlayerState player = null;
                // The server is built with the player already at 5 energy and 6 ads today. This
                // has to happen before the prefs file is written, because the file's keys use the
                // player's id.
                GameServerHost server = MailTests.ServerWithPlayer("adx", (w, p) =>
                {
                    player = p;
                    p.EnergyCount = 5;
                    p.AdsToday = 6;
                });
                // This device showed five ads today (the home bubble's own count); the server has
                // counted six for the account, its daily limit.
                string today = DateTime.Now.ToString("yyyy/MM/dd");
                Directory.CreateDirectory(Path.Combine(folder, "PersistentData"));
                // Each key ends in the player's id. Each value has a prefix: i: before the ad
                // count and s: before today's date in yyyy/MM/dd form.
                File.WriteAllText(Path.Combine(folder, "PersistentData", "PlayerPrefs.json"),
                    "{\"PlayADCount" + player.Id + "\": \"i:5\", \"PlayDate" + player.Id + "\": \"s:" + today + "\"}");
                // This run uses the server and the folder prepared above, so the client starts
                // with these prefs.
                using (GameRun run = new GameRun(server: server, folder: folder))
                {
                    run.LoginAs("adx");
                    run.WaitFor("Scene_Float/paopao");
                    run.Do("click SimpleButton_Ok");
                    run.Do("click Scene_Float/paopao");
                    run.WaitFor("Window_AdTips");
                    run.Do("click Btn_Sure");
                    // The server's reply shows nothing; the bubble, hidden while the ad plays,
                    // stays hidden once it is in: this device's count has reached six.
                    run.WaitForLog("SCQueryGuanggaoResult---1010");
                    // Half a second more allows for any late update. The output of both commands
                    // is joined and checked together.
                    string screen = run.Do("wait 0.5") + run.Do("screen");
                    Assert.DoesNotContain("paopao", screen);
                    Assert.Contains("Item_Engery/Label \"5\"", screen);
                    // No energy bubble appears anywhere in the run's log.
                    Assert.DoesNotContain("Energy +", run.Log);
                    lock (server.World)
                    {
                        Assert.Equal(5, player.EnergyCount);
                        Assert.Equal(6, player.AdsToday);
                    }
                }
            }
            finally
            {
                // The recursive delete removes the prefs file and its folder.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Looks at the screen every half second of game time until the text has gone.</summary>
        private static void WaitGone(GameRun run, string text)
        {
            // Forty tries, half a second apart, give up after 20 s of game time. The failure
            // message includes the run's log.
            for (int tries = 0; run.Do("screen").Contains(text); tries++)
            {
                Assert.True(tries < 40, "the screen kept showing \"" + text + "\":\n" + run.Log);
                run.Do("wait 0.5");
            }
        }

        private static long Gold(GameRun run, PlayerState player)
        {
            // Gold is the sum of gift and charge gold, read under the world lock like every other
            // player read.
            lock (run.Server.World)
            {
                return player.GoldGift + player.GoldCharge;
            }
        }

        /// <summary>
        /// Opens the activity menu with the gift box on home and, once its icons are all in, taps
        /// the n-th (request gift, login reward, tasks, limit shop, luck wheel, fire king, recharge,
        /// puzzle, notice); returns the screen once it shows the window.
        /// </summary>
        internal static string OpenActivity(GameRun run, int n, string window)
        {
            run.WaitFor("IconButton_GiftBox");
            run.Do("click IconButton_GiftBox");
            // The loop waits until all nine icons are listed, trying at most 40 times half a
            // second apart. The index n counts among those nine.
            for (int tries = 0; System.Text.RegularExpressions.Regex.Matches(run.Do("screen"), "Grid/UIActivityItem").Count < 9; tries++)
            {
                Assert.True(tries < 40, "the activity menu never showed its icons:\n" + run.Log);
                run.Do("wait 0.5");
            }
            run.Do("wait 1");
            // Icons are numbered from 1 with #n, following the order listed in the summary above.
            run.Do("click Grid/UIActivityItem#" + n);
            return run.WaitFor(window);
        }

        /// <summary>
        /// Makes the account on the server before its first login, guides finished, on island 1.
        /// </summary>
        private static PlayerState Seed(GameRun run, string account)
        {
            // The server account is the given name with a dev: prefix. LoginAs takes the same name
            // without the prefix.
            return GameRun.Returning(run.Server, "dev:" + account);
        }
    }
}
