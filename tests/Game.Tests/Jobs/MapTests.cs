/*
 * Drives the game client through the map of planets and checks what it shows against accounts
 * seeded on a test server. Each test builds a fresh server with ServerWith, which signs one
 * development account in under the world lock and sets its island, finished guides, gold, piggy
 * bank and island-2 miners. OpenMap then reads that account's name back from the server, logs in
 * and taps the map entry in the home menu. Tests read the screen as text through GameRun.WaitFor
 * and, after taps, check the player's state on the server while holding the same world lock.
 */
using System;
using System.Linq;
using GameServer;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The map of planets from the home menu: the miners of finished islands, hiring one, the
    /// piggy bank they fill and the stars box. Miners open from island 3, so each player is set on
    /// island 3 (islands 1 and 2 finished) on the server before logging in.
    /// </summary>
    [Collection("Jobs")]
    public class MapTests
    {
        /// <summary>
        /// One miner is seeded on island 2. The player stands on island 3, so the map starts on
        /// island 3 and reports 3,000 coins a day against a 200,000 limit.
        /// </summary>
        [Fact]
        public void TheMapFromTheHomeMenuShowsTheMinersAtWorkOnAFinishedIsland()
        {
            using (GameRun run = new GameRun(server: ServerWith("mapper", 3, 100000, 0, 1)))
            {
                string map = OpenMap(run);
                Assert.Contains("Scene_Planets", map);
                Assert.Contains("Label_MoneyPerDay \"Makes 3,000 coins a day\"", map);
                Assert.Contains("Label_MoneyLimit \"Holds up to 200,000 coins\"", map);
                // The centre is the island being built: no miners there.
                Assert.DoesNotContain("Label_CanGet", map);

                // Dragging the background 20 to the right brings Coral Bay into view, where the
                // seeded miner shows as 3,000 a day along with the button for hiring another.
                run.Do("drag Sprite_BgDrag 20 0");
                string island2 = run.WaitFor("Coral Bay");
                Assert.Contains("Label_CanGet \"3,000/day\"", island2);
                Assert.Contains("IconButton_Add", island2);
            }
        }

        [Fact]
        public void HiringAMinerTakesItsPriceAndOneTooDearIsNotHired()
        {
            // The account starts with exactly 30,000 gold, the first miner's price. Hiring it
            // leaves 0, and the second miner at 60,000 cannot be paid for.
            using (GameRun run = new GameRun(server: ServerWith("hirer", 3, 30000, 0, 1)))
            {
                OpenMap(run);
                run.Do("drag Sprite_BgDrag 20 0");
                run.WaitFor("Coral Bay");
                run.Do("click IconButton_Add");
                string window = run.WaitFor("Window_BuyMiner");
                Assert.Contains("item1/Label_Price \"30,000\"", window);
                Assert.Contains("Label_GetBefore \"3,000/day\"", window);
                // These are the before and after figures for one hire: one miner makes 3,000 a day
                // and two make 7,500.
                Assert.Contains("Label_GetAfter \"7,500/day\"", window);

                run.Do("click item1/Sprite_Miner");
                // The gold label reading 0 is the sign that the hire went through, so it is what
                // the test waits for.
                string hired = run.WaitFor("Top/layer_gold/Label \"0\"");
                Assert.DoesNotContain("Window_BuyMiner", hired);
                Assert.Contains("Label_CanGet \"7,500/day\"", hired);
                Assert.Contains("Label_MoneyPerDay \"Makes 7,500 coins a day\"", hired);

                run.Do("click IconButton_Add");
                // Reopening the window shows the next miner at 60,000, which would raise the yield
                // to 15,000 a day.
                string dear = run.WaitFor("item2/Label_Price \"60,000\"");
                Assert.Contains("Label_GetAfter \"15,000/day\"", dear);
                run.Do("click item2/Sprite_Miner");
                // The refused tap changes nothing on screen that could be waited for, so the test
                // waits one second before checking the server.
                run.Do("wait 1");
                lock (run.Server.World)
                {
                    PlayerState p = run.Server.World.Accounts["dev:hirer"];
                    // Miners[2] being 2 means the seeded miner plus the one hire, and gold still 0
                    // shows nothing more was charged.
                    Assert.Equal(2, p.Miners[2]);
                    Assert.Equal(0, p.Gold);
                }
            }
        }

        [Fact]
        public void CollectingThePiggyBankAddsItsGoldToTheGoldShown()
        {
            // The account has 1,000 gold and 5,000 in the piggy bank, so collecting should bring
            // gold to at least 6,000.
            using (GameRun run = new GameRun(server: ServerWith("saver", 3, 1000, 5000, 1)))
            {
                string map = OpenMap(run);
                // The bank label is awaited on its own, because OpenMap only waited for the limit
                // label.
                Assert.Contains("Label_Bank \"$ 5,000\"", run.WaitFor("Label_Bank"));
                Assert.Contains("PiggyBankContent/Btn_Swtich", map);

                run.Do("click Btn_Swtich");
                string collected = run.WaitFor("Label_Bank \"$ 0\"");
                Assert.DoesNotContain("Btn_Swtich", collected);
                int gold;
                lock (run.Server.World)
                {
                    PlayerState p = run.Server.World.Accounts["dev:saver"];
                    // PiggyBank is a double, so it is checked as below 1 rather than as exactly
                    // zero.
                    Assert.True(p.PiggyBank < 1);
                    gold = p.Gold;
                }
                // The gold is read from the server, and the gold label is then expected to show it
                // in en-US N0 form, for example 6,000 with a comma.
                Assert.True(gold >= 6000);
                run.WaitFor("Top/layer_gold/Label \"" + gold.ToString("N0", System.Globalization.CultureInfo.GetCultureInfo("en-US")) + "\"");
            }
        }

        [Fact]
        public void BelowIsland3ThePiggyBankIsLockedAndItsLockTellsWhenItOpens()
        {
            // Island 2 with no miners puts the player below island 3, so the piggy bank and miners
            // are still locked.
            using (GameRun run = new GameRun(server: ServerWith("early", 2, 1000, 0, 0)))
            {
                // OpenMap is told to wait for the lock's text, because below island 3 the limit
                // label it waits for by default never appears.
                string map = OpenMap(run, "Label_MinerDes");
                Assert.Contains("Label_MinerDes \"Reach island 3 to open the piggy bank.\"", map);
                Assert.DoesNotContain("Label_Bank", map);
                Assert.DoesNotContain("Label_MoneyLimit", map);

                // Tapping the miners' lock brings up an NPC tip with a different text from the
                // piggy bank's lock.
                run.Do("click IconButton_Lock");
                string tip = run.WaitFor("UINPCTalk");
                Assert.Contains("Label_Talk \"Reach island 3 to hire miners.\"", tip);
            }
        }

        [Fact]
        public void TheStarsBoxShowsABoxForEachIsland()
        {
            using (GameRun run = new GameRun(server: ServerWith("stars", 3, 1000, 0, 0)))
            {
                OpenMap(run);
                run.Do("click IconButton_StarBox");
                string box = run.WaitFor("BoxStarsList/UiStarBoxItem");
                // The item path is counted once per screen line, so three lines mean one box for
                // each of islands 1 to 3.
                Assert.Equal(3, box.Split('\n').Count(l => l.Contains("BoxStarsList/UiStarBoxItem")));
                Assert.Contains("IconButton_Close", box);
            }
        }

        /// <summary>
        /// A server whose account stands on the island with the ones before it finished, the gold
        /// and piggy bank given, and miners hired on island 2.
        /// </summary>
        private static GameServerHost ServerWith(string account, int islandId, int gold, double piggyBank, int minersOnIsland2)
        {
            GameServerHost server = new GameServerHost();
            server.Start(0);
            lock (server.World)
            {
                bool first;
                // The account is signed in on the server before the client logs in, so the client
                // finds it already set up.
                PlayerState p = server.World.SignIn("dev:" + account, false, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), out first);
                p.IslandId = islandId;
                // ResetBuildings runs after IslandId is set, and it uses the world's Data.
                p.ResetBuildings(server.World.Data);
                // Only islands below islandId get an entry. Island 2 gets minersOnIsland2 and
                // island 1 gets 0. With islandId 2 only island 1 is set, so minersOnIsland2 has no
                // effect.
                for (int id = 1; id < islandId; id++)
                {
                    p.Miners[id] = id == 2 ? minersOnIsland2 : 0;
                }
                p.GuidesFinished.AddRange(new[] { 1, 2, 3 });
                // The starting gold goes in through GoldGift; the hiring test later reads the same
                // 30,000 back as Gold.
                p.GoldGift = gold;
                p.PiggyBank = piggyBank;
            }
            return server;
        }

        /// <summary>
        /// Logs in and opens the map from the home menu; returns the map screen once it shows the
        /// text given (the piggy bank's limit, or below island 3 its lock's text).
        /// </summary>
        private static string OpenMap(GameRun run, string shown = "Label_MoneyLimit")
        {
            string account;
            lock (run.Server.World)
            {
                // The name is taken from the first key starting with "dev:", and Substring(4)
                // strips that prefix: "dev:mapper" becomes "mapper". Each of these servers holds
                // only the one seeded account.
                account = run.Server.World.Accounts.Keys.First(k => k.StartsWith("dev:")).Substring(4);
            }
            run.LoginAs(account);
            run.Do("click IconButton_Menu");
            // The background of menu item #3 opens the map.
            run.Do("click Face_Menus/Grid/UIMenuItem#3/Background");
            return run.WaitFor(shown);
        }
    }
}
