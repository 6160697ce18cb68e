using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Manager;
using GameServer;
using UnityEngine;
using UnityPlayer;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The shop's jobs: a month card's daily reward, running out of energy, and buying (unpaid, then
    /// paid by the test's own call). The shop window itself and the VIP window do not open without
    /// their prefabs (see the report).
    /// </summary>
    [Collection("Jobs")]
    public class ShopTests
    {
        private static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>A returning account whose guide is done, so home shows its menu at once.</summary>
        private static PlayerState Returning(GameServerHost server, string account)
        {
            lock (server.World)
            {
                bool first;
                PlayerState p = server.World.SignIn("dev:" + account, false, Now(), out first);
                p.GuidesFinished.AddRange(new[] { 1, 2, 3 });
                p.GuideId = 3;
                p.GuideStep = 301;
                return p;
            }
        }

        [Fact]
        public void AMonthCardHolderCollectsTheDailyEnergyOnce()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState p = Returning(run.Server, "mona");
                lock (run.Server.World)
                {
                    p.MonthCardEnd = Now() + 10 * 86400000L - 60000;
                }
                run.WaitFor("Input_RegAccount");
                run.Do("type Input_RegAccount mona");
                run.Do("click StartButton");

                string card = run.WaitFor("Window_GetMonthCard");
                Assert.Contains("Label_GetValue \"100\"", card);
                Assert.Contains("Label_DayLeft \"10 days left\"", card);
                int energy;
                lock (run.Server.World)
                {
                    energy = p.EnergyCount;
                }

                run.Do("click SimpleButton_Get");
                string home = run.WaitFor("Claimed!");

                Assert.DoesNotContain("Window_GetMonthCard", home);
                lock (run.Server.World)
                {
                    Assert.True(p.VipRewardTakenToday);
                    Assert.Equal(energy + 100 + 20, p.EnergyCount);
                }
            }
        }

        [Fact]
        public void OutOfEnergyOpensTheLackShopWhoseBuyFailsUnpaid()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState p = Returning(run.Server, "olga");
                lock (run.Server.World)
                {
                    p.EnergyCount = 0;
                    p.LastEnergyTime = Now();
                    // The limited offer is bought today, so running out opens the lack shop (not the offer).
                    p.LimitBoughtDay = DateTime.Now.Date;
                }
                run.WaitFor("Input_RegAccount");
                run.Do("type Input_RegAccount olga");
                run.Do("click StartButton");
                run.WaitFor("IconButton_Play");

                run.Do("click Scene_TurnTable/IconButton_Play");
                run.WaitFor("Window_ConnectFacebook");
                run.Do("click Window_ConnectFacebook/IconButton_Close");
                string lack = run.WaitFor("SimpleButton_Buy");

                Assert.Contains("Window_Lack", lack);
                Assert.Contains("Label_EnergyValue \"60\"", lack);
                Assert.Contains("SimpleButton_Buy \"$0.99\"", lack);
                Assert.Contains("Label_EnergyValue \"150\"", lack);
                Assert.DoesNotContain("\"400\"", lack);

                run.Do("click SimpleButton_Buy");
                run.WaitFor("Purchase failed.");
                lock (run.Server.World)
                {
                    Assert.Single(p.Orders);
                    Assert.All(p.Orders.Values, o => Assert.False(o.Paid));
                    Assert.Equal(0, p.EnergyCount);
                }
            }
        }

        /// <summary>
        /// The client runs in this process (PlayerHost), so that only this test's own call makes
        /// the development platform's pay answer paid.
        /// </summary>
        [Fact]
        public void ABuyIsRefusedUnpaidAndGrantedOncePaid()
        {
            GameServerHost server = new GameServerHost();
            server.Start(0);
            string folder = Path.Combine(Path.GetTempPath(), "shop-run-" + Guid.NewGuid().ToString("N"));
            PlayerHost host = new PlayerHost();
            string shippedResources = Resources.RootPath;
            string shippedData = Application.persistentDataPath;
            try
            {
                PlayerState p = Returning(server, "pete");
                string resources = Path.Combine(folder, "Resources");
                foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), "*", SearchOption.AllDirectories))
                {
                    string target = Path.Combine(resources, Path.GetRelativePath(Path.Combine(AppContext.BaseDirectory, "Resources"), file));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
                string serverList = Path.Combine(resources, "Configs", "ios_service.json");
                File.WriteAllText(serverList, Regex.Replace(File.ReadAllText(serverList), @"http://127\.0\.0\.1:\d+", server.Url));
                Resources.RootPath = resources;
                Application.persistentDataPath = Path.Combine(folder, "PersistentData");

                host.Start();
                WaitFor(host, "Input_RegAccount");
                host.Run("type Input_RegAccount pete");
                host.Run("click StartButton");
                WaitFor(host, "Face_Menus");
                int energy;
                lock (server.World)
                {
                    energy = p.EnergyCount;
                }

                MallManager.Singleton.Buy("energy_60");
                WaitFor(host, "Purchase failed.");
                lock (server.World)
                {
                    Assert.All(p.Orders.Values, o => Assert.False(o.Paid || o.Granted));
                    Assert.Equal(energy, p.EnergyCount);
                }

                DevPlatform.PayAnswersPaid = true;
                MallManager.Singleton.Buy("energy_60");
                string bought = WaitFor(host, "You got 60!");

                Assert.Contains("Item_Engery/Label \"" + (energy + 60) + "\"", bought);
                lock (server.World)
                {
                    Assert.Equal(energy + 60, p.EnergyCount);
                    Assert.Equal(1, p.Orders.Values.Count(o => o.Paid && o.Granted));
                }
            }
            finally
            {
                DevPlatform.PayAnswersPaid = false;
                host.Stop();
                server.Stop();
                Resources.RootPath = shippedResources;
                Application.persistentDataPath = shippedData;
                try
                {
                    Directory.Delete(folder, true);
                }
                catch (IOException)
                {
                }
            }
        }

        private static string WaitFor(PlayerHost host, string text)
        {
            string screen = host.Screen();
            for (int tries = 0; !screen.Contains(text); tries++)
            {
                if (tries >= 40)
                {
                    throw new Xunit.Sdk.XunitException("the screen never showed \"" + text + "\":\n" + screen);
                }
                host.RunFrames(0.5f);
                screen = host.Screen();
            }
            return screen;
        }
    }
}
