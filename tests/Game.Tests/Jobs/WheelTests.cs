using System;
using System.Collections.Generic;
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
        /// Makes a returning player on the server before its login is typed, its guides done (no
        /// guide step steers the wheel or the attack), changed as given.
        /// </summary>
        private static PlayerState Seed(GameRun run, string account, Action<PlayerState> change)
        {
            lock (run.Server.World)
            {
                PlayerState p = GameRun.Returning(run.Server, account);
                change(p);
                return p;
            }
        }

        /// <summary>
        /// The rows of the attack face's list as the screen shows them, one text each.
        /// </summary>
        private static List<string> Rows(string screen)
        {
            List<string> rows = new List<string>(screen.Split("AttackRevengeItem\n"));
            rows.RemoveAt(0);
            return rows;
        }

        /// <summary>
        /// Taps the attack button of the first row whose button is on (not the current target) and
        /// waits until the attack face names that player; returns the name.
        /// </summary>
        private static string PickRow(GameRun run, List<string> rows)
        {
            int row = rows.FindIndex(r => r.Contains("[button] SimpleButton_Attack"));
            Assert.True(row >= 0, "no row to pick");
            string name = Regex.Match(rows[row], "Label_PlayerName \"([^\"]*)\"").Groups[1].Value;
            int answers = Count(run.Log, "[GC]SCCharInfo");
            run.Do("click List/AttackRevengeItem#" + (row + 1) + "/SimpleButton_Attack");
            run.WaitFor("Label_Name \"" + name + "\"");
            for (int waited = 0; Count(run.Log, "[GC]SCCharInfo") == answers; waited++)
            {
                Assert.True(waited < 20, "the chosen island never came:\n" + run.Log);
                run.Do("wait 0.25");
            }
            return name;
        }

        /// <summary>
        /// Fires at the island shown and checks, on the server, that the shot landed on the named
        /// player (a hit, or a block by its shield) and that the result shows the coins the
        /// attacker won. The screen shows names cut to nine letters.
        /// </summary>
        private static PlayerState FireAt(GameRun run, PlayerState attacker, string name)
        {
            PlayerState target;
            int suffered, gold;
            lock (run.Server.World)
            {
                target = new List<PlayerState>(run.Server.World.ById.Values).Find(o => o.Name.StartsWith(name));
                suffered = target.BeBroken + target.BeDestroyed + target.DefTimes;
                gold = attacker.Gold;
            }
            run.WaitFor("UIFireClickItem");
            run.Do("click UIFireClickItem");
            string result = run.WaitFor("Btn_Cancle");
            lock (run.Server.World)
            {
                Assert.Equal(suffered + 1, target.BeBroken + target.BeDestroyed + target.DefTimes);
                Assert.Contains("Label_Gold1 \"$" + (attacker.Gold - gold).ToString("N0") + "\"", result);
            }
            return target;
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

        [Fact]
        public void ThePlayerInfoListsTheWheelRecordsInTheCodesOrder()
        {
            using (GameRun run = new GameRun())
            {
                // What the server counted: one attack made, then what rivals did to this player.
                Seed(run, "dev:victim", p =>
                {
                    p.AttackTotal = 1;
                    p.AttackBroken = 1;
                    p.AttackGetMoney = 10000;
                    p.DefTimes = 1;
                    p.BeBroken = 2;
                    p.BeDestroyed = 4;
                    p.BeStealed = 3;
                });
                Home(run, "victim");
                run.Do("click Sprite_InfoBg");
                string info = run.WaitFor("InfoLabel \"Times damaged\"");

                Assert.Contains("CSWheelRecord", run.Log);
                // The list holds ten rows at once, in the order the code adds them: attacks,
                // steals, then defence.
                List<string> shown = new List<string>();
                foreach (Match row in Regex.Matches(info, "InfoLabel \"([^\"]*)\"\\s+StateLabel \"([^\"]*)\""))
                {
                    shown.Add(row.Groups[1].Value + "=" + row.Groups[2].Value);
                }
                Assert.Equal(new[]
                {
                    "Buildings damaged=1", "Buildings destroyed=0", "Attacks=1", "Coins from attacks=10000",
                    "Steals won=0", "Steals missed=0", "Steals=0", "Coins stolen=0",
                    "Attacks blocked=1", "Times damaged=2",
                }, shown);
                // Scrolling brings the last rows: buildings destroyed by rivals and the steals suffered.
                run.Do("drag ContentList/Item_Content 0 400");
                string rest = run.WaitFor("InfoLabel \"Times robbed\"");
                Assert.Matches("InfoLabel \"Times destroyed\"\\s+StateLabel \"4\"", rest);
                Assert.Matches("InfoLabel \"Times robbed\"\\s+StateLabel \"3\"", rest);
            }
        }

        [Fact]
        public void AFacebookPlayerChoosesAFriendToAttackFromTheFriendList()
        {
            using (GameRun run = new GameRun(fbUser: "4242"))
            {
                PlayerState p = Seed(run, "fb:4242", s => { });
                run.WaitFor("FaceBookButton");
                run.Do("click FaceBookButton");
                if (run.WaitFor("Label_EngeryNum").Contains("Window_Notice"))
                {
                    run.Do("click Window_Notice/IconButton_Close");
                }
                SpinUntil(run, "SCWheelResultAttack", 25);
                string first = run.WaitFor("UIFireClickItem");
                // No target of this server is wanted, so no bounty shows.
                Assert.DoesNotContain("Label_WantedReward", first);
                string target = Regex.Match(first, "Face_Attack[\\s\\S]*?Label_Name \"([^\"]*)\"").Groups[1].Value;

                run.Do("click ToggleButton_Friend");
                List<string> rows = Rows(run.WaitFor("AttackRevengeItem\n"));

                // Every other player of the server is a friend here; the current target's button is off.
                Assert.Contains("CSWheelFriendList", run.Log);
                Assert.Equal(3, rows.Count);
                Assert.Contains(rows, r => r.Contains("Label_PlayerName \"" + target + "\"") && r.Contains("[button,off] SimpleButton_Attack"));
                string friend = PickRow(run, rows);
                Assert.NotEqual(target, friend);
                FireAt(run, p, friend);
            }
        }

        [Fact]
        public void TheBountyShowsOnlyWhenTheTargetIsTheWantedRival()
        {
            using (GameRun run = new GameRun())
            {
                Seed(run, "dev:hunter", s =>
                {
                    PlayerState rival = run.Server.World.Accounts["npc:1"];
                    s.Enemies[rival.Id] = new PlayerState.EnemyRecord { AttackTimes = 1, LastAttackTime = 1 };
                    rival.WantedUntil = long.MaxValue;
                });
                Home(run, "hunter");
                SpinUntil(run, "SCWheelResultAttack", 25);
                string face = run.WaitFor("UIFireClickItem");
                string target = Regex.Match(face, "Face_Attack[\\s\\S]*?Label_Name \"([^\"]*)\"").Groups[1].Value;
                Assert.Equal(run.Server.World.Accounts["npc:1"].Name.StartsWith(target), face.Contains("Label_WantedReward"));
            }
        }

        [Fact]
        public void RevengeListsWhoAttackedAndAttacksTheOneChosen()
        {
            using (GameRun run = new GameRun())
            {
                // Two rivals attacked this player before (the server's enemy records).
                PlayerState p = Seed(run, "dev:avenger", s =>
                {
                    s.Enemies[run.Server.World.Accounts["npc:1"].Id] = new PlayerState.EnemyRecord { AttackTimes = 1, LastAttackTime = 1 };
                    s.Enemies[run.Server.World.Accounts["npc:3"].Id] = new PlayerState.EnemyRecord { AttackTimes = 3, LastAttackTime = 2 };
                });
                Home(run, "avenger");
                SpinUntil(run, "SCWheelResultAttack", 25);
                run.WaitFor("UIFireClickItem");

                // Not connected to Facebook: the friend tab asks to connect instead of asking the server.
                run.Do("click ToggleButton_Friend");
                run.WaitFor("ConnectFaceBook/Label_Con \"Connect to Facebook to play with friends!\"");
                Assert.DoesNotContain("CSWheelFriendList", run.Log);

                run.Do("click ToggleButton_Revenge");
                List<string> rows = Rows(run.WaitFor("AttackRevengeItem\n"));

                // The current target first (with the random button), then the attackers, most
                // attacks first.
                Assert.Contains("SimpleButton_Random", rows[0]);
                List<string> attackers = rows.GetRange(1, rows.Count - 1);
                Assert.All(attackers, r => Assert.Contains("Label_Desc \"Attacked you\"", r));
                List<int> times = attackers.ConvertAll(r => int.Parse(Regex.Match(r, "Label_AttackTimes \"(\\d+)\"").Groups[1].Value));
                List<int> sorted = new List<int>(times);
                sorted.Sort((a, b) => b.CompareTo(a));
                Assert.Equal(sorted, times);
                PlayerState avenged = FireAt(run, p, PickRow(run, rows));
                Assert.True(p.Enemies.ContainsKey(avenged.Id));
            }
        }
    }
}
