/*
 * Drives the client through the shop and the windows that sell, and checks both the screen and the
 * server's PlayerState. Most tests build a GameRun and seed a returning account through
 * GameRun.Returning. They change its state under the world lock, log in past the notices and read
 * labels from the screen text. A buy with no payment leaves an unpaid order and the message
 * "Purchase failed.". The last test instead hosts the client in this process with PlayerHost so it
 * can set DevPlatform.PayAnswersPaid and call MallManager directly, and it restores the
 * process-wide paths and the flag in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using GameServer;
using UnityEngine;
using UnityPlayer;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The shop's jobs: the shop from the home menu and a row's details, the VIP window from the
    /// daily tasks, a month card's daily reward, running short of energy, coins or pet snacks, and
    /// buying (unpaid, then paid by the test's own call).
    /// </summary>
    [Collection("Jobs")]
    public class ShopTests
    {
        /// <summary>
        /// Returns the current time in Unix milliseconds, the same clock the seeding uses for
        /// sign-in.
        /// </summary>
        private static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>A returning account whose guide is done, so home shows its menu at once.</summary>
        private static PlayerState Returning(GameServerHost server, string account)
        {
            // The account name gets the "dev:" prefix that the server keys accounts by.
            return GameRun.Returning(server, "dev:" + account);
        }

        /// <summary>
        /// Types the account's login at the player, closes the notices that open over home and
        /// waits for home's spin button.
        /// </summary>
        private static void LogIn(GameRun run, string account)
        {
            MailTests.LoginPastNotices(run, account);
            // The spin button showing means home is ready for taps.
            run.WaitFor("IconButton_Play");
        }

        [Fact]
        public void TheHomeMenuOpensTheShopWhoseTabsListTheMallGoods()
        {
            using (GameRun run = new GameRun())
            {
                Returning(run.Server, "sam");
                LogIn(run, "sam");

                run.Do("click IconButton_Menu");
                // The background of menu item #4 opens the shop on its energy tab.
                run.Do("click Face_Menus/Grid/UIMenuItem#4/Background");
                // Only the packs that fit on screen are listed: the 150 pack shows, and the 400
                // pack is not there yet.
                string energy = run.WaitFor("Label_EnergyValue \"150\"");
                Assert.Contains("Btn_Energy \"Energy\"", energy);
                Assert.Contains("SimpleButton_Buy \"$0.99\"", energy);
                Assert.Contains("SimpleButton_Buy \"$1.99\"", energy);
                Assert.DoesNotContain("Label_EnergyValue \"400\"", energy);
                // An energy row shows none of the coin or item rows' labels.
                Assert.DoesNotContain("Label_CoinValue", energy);

                // Two rows fit the list's area: a drag up moves the first row past the end and fills it
                // with the last pack.
                run.Do("drag List/ShopItem 0 300");
                string last = run.WaitFor("Label_EnergyValue \"400\"");
                Assert.Contains("SimpleButton_Buy \"$4.99\"", last);
                Assert.Contains("Label_EnergyValue \"150\"", last);

                // Btn_Tool switches to the items tab. A new account's month card there shows 0
                // days left.
                run.Do("click Btn_Tool");
                string items = run.WaitFor("Label_Name \"Love x10\"");
                Assert.Contains("Label_Name \"Month Card\"", items);
                Assert.Contains("SimpleButton_Buy \"$4.99\"", items);
                Assert.Contains("Label_ItemLeft \"0 days left\"", items);
                Assert.DoesNotContain("Label_EnergyValue \"150\"", items);
            }
        }

        [Fact]
        public void AShopRowsDetailsOpenItsDescription()
        {
            using (GameRun run = new GameRun())
            {
                Returning(run.Server, "dee");
                LogIn(run, "dee");
                run.Do("click IconButton_Menu");
                run.Do("click Face_Menus/Grid/UIMenuItem#4/Background");
                run.WaitFor("Label_EnergyValue \"150\"");

                // The detail label on row #2 opens that row's description tip.
                run.Do("click List/ShopItem#2/Label_Detail");
                string tips = run.WaitFor("Window_UIShopItemDetailTips");
                Assert.Contains("Label_Detail \"150 energy to keep spinning.\"", tips);

                // Tapping the block behind the tip closes it, and half a second later it is gone
                // from the screen.
                run.Do("click Sprite_Block");
                run.Do("wait 0.5");
                Assert.DoesNotContain("Window_UIShopItemDetailTips", run.Do("screen"));
            }
        }

        [Fact]
        public void TheVipTaskFromTheActivityBarOpensTheVipWindow()
        {
            using (GameRun run = new GameRun())
            {
                Returning(run.Server, "vic");
                LogIn(run, "vic");

                run.Do("click IconButton_GiftBox");
                run.WaitFor("Grid/UIActivityItem");
                // The bar takes taps once its icons have all come in.
                run.Do("wait 1.5");
                // The third activity in the bar opens the daily tasks.
                run.Do("click Grid/UIActivityItem#3");
                // Tasks sort by state, then id: the VIP gift (task 3, not yet done) is the third row.
                string tasks = run.WaitFor("UITaskItem");
                Assert.Contains("Label_Title \"VIP gift\"", tasks);
                // The Go button on the VIP gift task, the third row, opens the VIP window.
                run.Do("click List/UITaskItem#3/SimpleButton_Go");

                string vip = run.WaitFor("Window_VIP");
                Assert.Contains("Label_ChildTitle \"VIP perks\"", vip);
                Assert.Contains("SimpleLabel_Info1/Skin/Label_Content \"100 energy every day\"", vip);
                Assert.Contains("SimpleLabel_Info5/Skin/Label_Content \"Lasts 30 days\"", vip);
                // Not a VIP yet: the month card's price, and the button takes touches.
                Assert.Contains("[button] ToggleButton_Buy \"$4.99\"", vip);
            }
        }

        [Fact]
        public void OutOfCoinsTheLackWindowListsCoinPacksAndLeadsToTheShop()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState p = Returning(run.Server, "cole");
                lock (run.Server.World)
                {
                    // 500 gold is too little for the first building, so tapping it opens the lack
                    // window with coin packs.
                    p.GoldGift = 500;
                }
                LogIn(run, "cole");
                // Dragging the wheel left brings the build button into view.
                run.Do("drag Sprite_WheelDrag -50 0");
                run.WaitFor("BtnBuild");
                run.Do("click BtnBuild");
                run.WaitFor("WindowBuilding");
                run.Do("click WindowBuilding/BuildingList/ItemListBuilding#1/Container/ItemBuilding#1");

                string lack = run.WaitFor("Label_CoinValue \"150,000\"");
                Assert.Contains("Label_CoinValue \"50,000\"", lack);
                Assert.Contains("SimpleButton_Buy \"$2.99\"", lack);
                Assert.DoesNotContain("500,000", lack);
                // A coin pack shows none of the month card's figures.
                Assert.DoesNotContain("Label_MothCardValue", lack);

                // The link opens the whole shop on its first tab, as WindowLack.OnShop asks.
                run.Do("click Label_GoShop");
                // $1.99 is waited for because it is an energy pack's price, showing the shop
                // opened on its energy tab.
                string shop = run.WaitFor("SimpleButton_Buy \"$1.99\"");
                Assert.Contains("Window_Shop", shop);
                Assert.Contains("Label_EnergyValue \"150\"", shop);
            }
        }

        [Fact]
        public void OutOfSnacksTheShortWindowOffersTheSnackPack()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState p = Returning(run.Server, "pip");
                lock (run.Server.World)
                {
                    // The account is moved to island 2 with one pet but given no snacks; the
                    // server later shows 0.
                    p.IslandId = 2;
                    p.ResetBuildings(run.Server.World.Data);
                    p.Pets.Add(new MPetInfo { id = 1, level = 2, curExp = 5 });
                    p.CurrentPet = 1;
                }
                LogIn(run, "pip");
                run.WaitFor("BottomRight/PetItem");
                run.Do("click BottomRight/PetItem");
                run.WaitFor("PetInfo/Label_PetName");

                run.Do("click IconButton_Biscuits");
                string shortWindow = run.WaitFor("Window_LoveOrPetSnacksShort");
                Assert.Contains("Label_Des \"Tasty snacks that help your pet grow.\"", shortWindow);
                Assert.Contains("Label_Cost \"$0.99\"", shortWindow);

                // Buying without payment leaves one unpaid order for snack_10 and adds no snacks.
                run.Do("click IconButton_Buy");
                run.WaitFor("Purchase failed.");
                lock (run.Server.World)
                {
                    PlayerState.Order order = Assert.Single(p.Orders.Values);
                    Assert.Equal("snack_10", order.ProductId);
                    Assert.False(order.Paid);
                    Assert.Equal(0, p.PetSnackCount);
                }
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
                    // The card ends ten days less one minute from now, and the window still reads
                    // "10 days left".
                    p.MonthCardEnd = Now() + 10 * 86400000L - 60000;
                }
                // The login is typed here instead of through LogIn, because the month card window
                // opens at login before home.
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
                // The label and the server must both show the earlier energy plus 100 plus 20, and
                // the reward can be taken only once today.
                string home = run.WaitFor("Item_Engery/Label \"" + (energy + 100 + 20) + "\"");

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
                    // The player has zero energy with LastEnergyTime set to now, so the spin finds
                    // no energy.
                    p.EnergyCount = 0;
                    p.LastEnergyTime = Now();
                    // Today's limited offer is bought (red tip 12 is -1), so the lack shop opens instead of it.
                    p.LimitBoughtDay = DateTime.Now.Date;
                }
                LogIn(run, "olga");

                // The spin first opens the Facebook connect window; closing it leaves the lack
                // window on screen.
                run.Do("click Scene_TurnTable/IconButton_Play");
                run.WaitFor("Window_ConnectFacebook");
                run.Do("click Window_ConnectFacebook/IconButton_Close");
                string lack = run.WaitFor("SimpleButton_Buy");

                Assert.Contains("Window_Lack", lack);
                // The lack window lists the 60 and 150 energy packs but not the 400 one.
                Assert.Contains("Label_EnergyValue \"60\"", lack);
                Assert.Contains("SimpleButton_Buy \"$0.99\"", lack);
                Assert.Contains("Label_EnergyValue \"150\"", lack);
                Assert.DoesNotContain("\"400\"", lack);

                // The unpaid buy leaves a single order, unpaid, and energy still at 0.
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
            // The server is started by hand here, since the client runs in this process rather
            // than through GameRun.
            GameServerHost server = new GameServerHost();
            server.Start(0);
            string folder = Path.Combine(Path.GetTempPath(), "shop-run-" + Guid.NewGuid().ToString("N"));
            PlayerHost host = new PlayerHost();
            // Resources.RootPath and persistentDataPath are process-wide, so their values are
            // saved here and put back in finally.
            string shippedResources = Resources.RootPath;
            string shippedData = Application.persistentDataPath;
            try
            {
                PlayerState p = Returning(server, "pete");
                string resources = Path.Combine(folder, "Resources");
                // Every file under the build output's Resources folder is copied into the
                // temporary folder, keeping its relative path.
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
                // Face_Menus showing means the client has reached home.
                WaitFor(host, "Face_Menus");
                int energy;
                lock (server.World)
                {
                    energy = p.EnergyCount;
                }

                // The first buy gets the default unpaid answer, so no order is paid or granted and
                // energy does not change.
                MallManager.Singleton.Buy("energy_60");
                WaitFor(host, "Purchase failed.");
                lock (server.World)
                {
                    Assert.All(p.Orders.Values, o => Assert.False(o.Paid || o.Granted));
                    Assert.Equal(energy, p.EnergyCount);
                }

                // With the flag set, the next buy is answered as paid and grants 60 energy.
                DevPlatform.PayAnswersPaid = true;
                MallManager.Singleton.Buy("energy_60");
                string bought = WaitFor(host, "You got 60!");

                Assert.Contains("Item_Engery/Label \"" + (energy + 60) + "\"", bought);
                lock (server.World)
                {
                    Assert.Equal(energy + 60, p.EnergyCount);
                    // Exactly one order is both paid and granted: the second buy's.
                    Assert.Equal(1, p.Orders.Values.Count(o => o.Paid && o.Granted));
                }
            }
            finally
            {
                // The flag is reset first, so any later buy again gets unpaid answers.
                DevPlatform.PayAnswersPaid = false;
                host.Stop();
                server.Stop();
                Resources.RootPath = shippedResources;
                Application.persistentDataPath = shippedData;
                // An IOException while deleting the folder is ignored, so cleanup alone does not
                // fail the test.
                try
                {
                    Directory.Delete(folder, true);
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// Checks the screen, runs half a second of frames between checks, and throws with the last
        /// screen after 40 runs, which is 20 seconds of frames.
        /// </summary>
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
