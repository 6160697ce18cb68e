using System;
using Assets.Scripts.Game.Message;
using GameServer;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The island: the build menu, building, the lack path, repairing, the star rank, moving to
    /// the next island and the about-star help.
    /// </summary>
    [Collection("Jobs")]
    public class IslandTests
    {
        /// <summary>The build menu's cell of building type 1 at a level (rows by type, cells by level).</summary>
        private static string Cell(int level)
        {
            return "WindowBuilding/BuildingList/ItemListBuilding#1/Container/ItemBuilding#" + level;
        }

        /// <summary>
        /// A player past the guides, made on the server before the first login (so home opens
        /// without the opening story and the guide), then changed by the test.
        /// </summary>
        private static PlayerState Seed(GameRun run, string account, Action<PlayerState> change)
        {
            lock (run.Server.World)
            {
                PlayerState p = GameRun.Returning(run.Server, "dev:" + account);
                change(p);
                return p;
            }
        }

        /// <summary>Logs in and swipes from the wheel over to the island.</summary>
        private static string ToIsland(GameRun run, string account, string waitFor = "BtnBuild")
        {
            run.LoginAs(account);
            run.WaitFor("Sprite_WheelDrag");
            run.Do("drag Sprite_WheelDrag -50 0");
            return run.WaitFor(waitFor);
        }

        private static string OpenBuildMenu(GameRun run, string account)
        {
            ToIsland(run, account);
            run.Do("click BtnBuild");
            return run.WaitFor("WindowBuilding");
        }

        [Fact]
        public void BuildMenuShowsTheIslandsLevelsAndPrices()
        {
            using (GameRun run = new GameRun())
            {
                Seed(run, "ivy", p => p.GetBuilding(1).level = 2);

                string menu = OpenBuildMenu(run, "ivy");

                // Palm Grove stands at level 2: its first two levels show no price, the rest do.
                Assert.DoesNotContain("ItemLabel \"1,000\"", menu);
                Assert.DoesNotContain("ItemLabel \"2,000\"", menu);
                Assert.Contains("ItemLabel \"4,000\"", menu);
                Assert.Contains("ItemLabel \"10,000\"", menu);
                // Beach Hut and Chief Momo are unbuilt.
                Assert.Contains("ItemLabel \"1,200\"", menu);
                Assert.Contains("ItemLabel \"10,800\"", menu);
            }
        }

        [Fact]
        public void BuildTakesThePriceAddsItsStarAndShowsThePiecesItFound()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState p = Seed(run, "ivy", s => { });
                OpenBuildMenu(run, "ivy");

                run.Do("click " + Cell(1));

                run.WaitFor("Top/layer_gold/Label \"9,000\"");
                run.WaitFor("Top/layer_engery/Label \"1\"");
                run.WaitFor("Window_GePuzzlePieces");
                int found;
                lock (run.Server.World)
                {
                    Assert.Equal(1, p.GetBuilding(1).level);
                    found = p.Fragments.Count;
                }
                // One tap for each kind of piece found, then the window goes.
                for (int i = 0; i < found; i++)
                {
                    run.Do("click SimpleButton_Get");
                    run.Do("wait 1.5");
                }
                Assert.DoesNotContain("Window_GePuzzlePieces", run.Do("screen"));
            }
        }

        [Fact]
        public void BuildWithoutTheCoinsOpensTheLackWindow()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState p = Seed(run, "ivy", s => s.GoldGift = 500);
                OpenBuildMenu(run, "ivy");

                run.Do("click " + Cell(1));

                string screen = run.WaitFor("Window_Lack");
                Assert.Contains("Go to shop", screen);
                lock (run.Server.World)
                {
                    Assert.Equal(0, p.GetBuilding(1).level);
                    Assert.Equal(500, p.Gold);
                }
            }
        }

        [Fact]
        public void DamagedBuildingIsRepairedAtItsPrice()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState p = Seed(run, "ivy", s =>
                {
                    s.GetBuilding(1).level = 2;
                    s.GetBuilding(1).state = 1;
                });
                ToIsland(run, "ivy", "Build_RepairBtn/BuildRepair");

                run.Do("click BuildRepair");

                // Palm Grove's repair at level 2 costs 1,000; no star comes with it.
                string screen = run.WaitFor("Top/layer_gold/Label \"9,000\"");
                Assert.DoesNotContain("BuildRepair", screen);
                Assert.Contains("Top/layer_engery/Label \"0\"", screen);
                lock (run.Server.World)
                {
                    Assert.Equal(0, p.GetBuilding(1).state);
                    Assert.Equal(2, p.GetBuilding(1).level);
                }
            }
        }

        [Fact]
        public void StarsThatPassAPlayerOpenRankUp()
        {
            using (GameRun run = new GameRun())
            {
                // Captain Rex holds 20 stars and the 3rd place; one more star passes him.
                Seed(run, "ivy", s => s.StarCount = 20);
                OpenBuildMenu(run, "ivy");

                run.Do("click " + Cell(1));

                string screen = run.WaitFor("Window_RankUp");
                Assert.Contains("Captain R", screen);
                Assert.Contains("Item2/UIRankUpItem2/Label_Name \"Player", screen);
            }
        }

        [Fact]
        public void LastBuildClearsTheIslandShowsTheRankAndMovesToTheNext()
        {
            using (GameRun run = new GameRun())
            {
                // Every spot at the top level but Palm Grove, one short; 70 stars.
                PlayerState p = Seed(run, "ivy", s =>
                {
                    foreach (MBuilding b in s.Buildings)
                    {
                        b.level = b.type == 1 ? 4 : 5;
                    }
                    s.StarCount = 70;
                });
                OpenBuildMenu(run, "ivy");

                run.Do("click " + Cell(5));

                run.WaitFor("WindowClearance");
                // 75 stars beat two of the three other players.
                string collect = run.WaitFor("AwardLabel \">66.7%\"");
                Assert.Contains("StarLabel \"75\"", collect);
                Assert.Contains("You finished Sunny Isle!", collect);
                run.Do("click PlayButton");
                string target = run.WaitFor("WindowBuildTarget");
                Assert.Contains("Coral Bay!", target);
                Assert.Contains("TargetAwardDesLabel \"20\"", target);
                lock (run.Server.World)
                {
                    Assert.Equal(2, p.IslandId);
                }
            }
        }

        [Fact]
        public void StarCounterOpensAboutStar()
        {
            using (GameRun run = new GameRun())
            {
                Seed(run, "ivy", s => { });
                run.LoginAs("ivy");

                run.Do("click Top/layer_engery/Icon");

                string screen = run.WaitFor("Window_AboutStar");
                Assert.Contains("What are stars?", screen);
                Assert.Contains("Every building you build or upgrade gives you stars.", screen);
            }
        }
    }
}
