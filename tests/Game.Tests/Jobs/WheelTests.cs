using System.Text.RegularExpressions;
using GameServer;
using Xunit;

namespace Game.Tests.Jobs
{
    [Collection("Jobs")]
    public class WheelTests
    {
        private static PlayerState Player(GameRun run, string account)
        {
            lock (run.Server.World)
            {
                return run.Server.World.Accounts["dev:" + account];
            }
        }

        private static int Count(string text, string part)
        {
            return Regex.Matches(text, Regex.Escape(part)).Count;
        }

        /// <summary>
        /// Logs a new player in and waits for the wheel (closing the notices shown on entering).
        /// </summary>
        private static void Home(GameRun run, string account)
        {
            run.LoginAs(account);
            if (run.WaitFor("Label_EngeryNum").Contains("Window_Notice"))
            {
                run.Do("click Window_Notice/IconButton_Close");
            }
        }

        /// <summary>
        /// Presses the wheel's play button (again while the wheel is still turning, until a spin
        /// request goes out) and waits for the server's answer: the name of the result message the
        /// log shows.
        /// </summary>
        private static string Spin(GameRun run)
        {
            string[] results = { "[GC]SCWheelResultBonus", "[GC]SCWheelResultAttack", "[GC]SCWheelSteal", "[GC]SCStartWheelFailed" };
            int[] before = new int[results.Length];
            for (int i = 0; i < results.Length; i++)
            {
                before[i] = Count(run.Log, results[i]);
            }
            int requests = Count(run.Log, "CSStartWheel---");
            for (int tries = 0; Count(run.Log, "CSStartWheel---") == requests; tries++)
            {
                if (tries >= 30)
                {
                    throw new Xunit.Sdk.XunitException("the wheel never spun:\n" + run.Log);
                }
                run.Do("click IconButton_Play");
                run.Do("wait 0.5");
            }
            for (int waited = 0; waited < 40; waited++)
            {
                string log = run.Log;
                for (int i = 0; i < results.Length; i++)
                {
                    if (Count(log, results[i]) > before[i])
                    {
                        return results[i].Substring(4);
                    }
                }
                run.Do("wait 0.25");
            }
            throw new Xunit.Sdk.XunitException("no spin result came:\n" + run.Log);
        }

        /// <summary>
        /// Spins until the wanted result comes (at most max spins); a steal on the way robs the
        /// first island and goes back to the wheel.
        /// </summary>
        private static void SpinUntil(GameRun run, string wanted, int max = 15)
        {
            for (int spin = 0; spin < max; spin++)
            {
                string result = Spin(run);
                if (result == wanted)
                {
                    return;
                }
                if (result == "SCWheelSteal")
                {
                    Steal(run, "LandItem1");
                    run.Do("click Btn_Cancle");
                    run.WaitFor("IconButton_Play");
                }
            }
            throw new Xunit.Sdk.XunitException(wanted + " never came in " + max + " spins:\n" + run.Log);
        }

        /// <summary>
        /// On the steal scene, taps an island until the steal request goes out; returns the
        /// screen with the result.
        /// </summary>
        private static string Steal(GameRun run, string island)
        {
            run.WaitFor(island + "/UIStealClickItem");
            for (int tries = 0; !run.Log.Contains("CSSteal---"); tries++)
            {
                if (tries >= 20)
                {
                    throw new Xunit.Sdk.XunitException("the steal never went out:\n" + run.Log);
                }
                run.Do("click " + island + "/UIStealClickItem");
                run.Do("wait 0.5");
            }
            return run.WaitFor("Btn_Cancle");
        }

        [Fact]
        public void EnteringHomeAsksForTheWheelAndShowsEnergyAndSlots()
        {
            using (GameRun run = new GameRun())
            {
                Home(run, "wheelinfo");
                string home = run.Do("screen");

                Assert.Contains("CSWheelInfo", run.Log);
                Assert.Contains("Label_EngeryNum \"50/50\"", home);
                Assert.Contains("wheelItem2/Label_ItemName \"Attack\"", home);
                Assert.Contains("wheelItem4/Label_ItemName \"Steal\"", home);
                Assert.Contains("wheelItem5/Label_ItemName \"Shield\"", home);
                // The richest rival, whom a steal robs first, with what a steal would take.
                Assert.Contains("Label_Name \"Old Tom\"", home);
                Assert.Contains("Label_GoldNum \"6,000\"", home);
            }
        }

        [Fact]
        public void EachSpinChangesTheNumbersShownByWhatWasDrawn()
        {
            using (GameRun run = new GameRun())
            {
                Home(run, "spinner");
                string last = null;
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal("SCWheelResultBonus", Spin(run));
                    PlayerState p = Player(run, "spinner");
                    string energy = p.EnergyCount > 50 ? "Label_EngeryFull \"+" + (p.EnergyCount - 50) + "\"" : "Label_EngeryNum \"" + p.EnergyCount + "/50\"";
                    string gold = "layer_gold/Label \"" + p.Gold.ToString("N0") + "\"";
                    run.WaitFor(gold);
                    string screen = run.WaitFor(energy);
                    Assert.Contains(gold, screen);
                    Assert.NotEqual(last, energy + gold);
                    last = energy + gold;
                }
            }
        }

        [Fact]
        public void WithNoEnergyTheServerRefusesTheSpinAndThePlayerIsOfferedMore()
        {
            using (GameRun run = new GameRun())
            {
                Home(run, "tired");
                PlayerState p = Player(run, "tired");
                lock (run.Server.World)
                {
                    p.EnergyCount = 0;
                }

                Assert.Equal("SCStartWheelFailed", Spin(run));
                Assert.Contains("Start Wheel Failed!", run.Log);
                // The wheel comes to rest on its own and shows the energy the server told.
                run.WaitFor("Label_EngeryNum \"0/50\"", 20);
                int requests = Count(run.Log, "CSStartWheel");
                run.Do("click IconButton_Play");
                run.WaitFor("Window_ConnectFacebook");

                Assert.Equal(requests, Count(run.Log, "CSStartWheel"));
                Assert.Equal(0, p.EnergyCount);
            }
        }

        [Fact]
        public void AStealRobsTheChosenIslandAndShowsWhatWasTaken()
        {
            using (GameRun run = new GameRun())
            {
                Home(run, "thief");
                SpinUntil(run, "SCWheelSteal");
                PlayerState p = Player(run, "thief");
                int before;
                PlayerState target;
                lock (run.Server.World)
                {
                    before = p.Gold;
                    target = run.Server.World.Find(p.StealOffered[1]);
                }
                int targetBefore = target.Gold;

                string result = Steal(run, "LandItem2");

                int taken = p.Gold - before;
                Assert.True(taken > 0);
                Assert.Equal(targetBefore - taken, target.Gold);
                Assert.Contains("Label_Gold1 \"$" + taken.ToString("N0") + "\"", result);
                run.WaitFor("layer_gold/Label \"" + p.Gold.ToString("N0") + "\"");
            }
        }

        [Fact]
        public void AnAttackDamagesTheChosenBuildingAndShowsTheCoinsWon()
        {
            using (GameRun run = new GameRun())
            {
                Home(run, "raider");
                SpinUntil(run, "SCWheelResultAttack", 25);
                string island = run.WaitFor("UIFireClickItem");
                PlayerState p = Player(run, "raider");
                PlayerState target;
                int before;
                lock (run.Server.World)
                {
                    target = run.Server.World.Others(p).Find(o => island.Contains("Label_Name \"" + o.Name + "\""));
                    before = p.Gold;
                }
                Assert.NotNull(target);
                Assert.Equal(0, target.Buildings.FindAll(b => b.state == 1).Count);

                run.Do("click UIFireClickItem");
                string result = run.WaitFor("Btn_Cancle");

                // The target had no shield: the building is damaged and the Wheel table's reward won.
                Assert.Equal(1, target.BeBroken);
                Assert.Equal(1, target.Buildings.FindAll(b => b.state == 1).Count);
                Assert.Equal(10000, p.Gold - before);
                Assert.Contains("You damaged their", result);
                Assert.Contains("Label_Gold1 \"$10,000\"", result);
            }
        }
    }
}
