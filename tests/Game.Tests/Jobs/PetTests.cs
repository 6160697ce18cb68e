/*
 * Checks the client's pet screens against accounts seeded on the server. Seed signs a development
 * account in under the world lock before its first login. It sets the account's finished guides,
 * island, bananas, snacks and pets, and makes the first pet given the current one, or 0 when none
 * is given. It returns that PlayerState, which tests read again later under the same lock.
 * OpenPetWindow logs in, taps the pet on home and returns the screen once the pet window's name
 * label shows; the tests then tap through the windows and match labels in the screen text.
 */
using System;
using Assets.Scripts.Game.Message;
using GameServer;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The pet jobs, each driven at the player by a returning account whose tutorial is done (the
    /// pet corner of home shows only then), seeded on the server before its login.
    /// </summary>
    [Collection("Jobs")]
    public class PetTests
    {
        [Fact]
        public void OpeningPetsShowsTheChosenPetAndMyPetsListsEachPet()
        {
            using (GameRun run = new GameRun())
            {
                // Pet 1 (Panda) is at level 2 with 5 exp and pet 2 (Parrot) is at level 1. The 3
                // bananas and 2 snacks show as the love and biscuit counts.
                Seed(run, "pia", 2, 3, 2, new MPetInfo { id = 1, level = 2, curExp = 5 }, new MPetInfo { id = 2, level = 1 });

                string pet = OpenPetWindow(run, "pia");
                Assert.Contains("Label_PetName \"Panda\"", pet);
                Assert.Contains("Label_PetLv \"LV2\"", pet);
                // 5/40 is the level-2 pet's exp over its full bar. The skill timer reads zero
                // because no snack has been fed yet.
                Assert.Contains("Label_ExpBar \"5/40\"", pet);
                Assert.Contains("Label_SkillValue \"00:00:00\"", pet);
                Assert.Contains("Label_LoveValue \"3\"", pet);
                Assert.Contains("Label_BiscuitsValue \"2\"", pet);

                run.Do("click IconButton_Home");
                string myPets = run.WaitFor("Window_PetHome");
                // Each row in My pets reads "LV<level>", three spaces, then the pet's name.
                Assert.Contains("Label_NameAndLv \"LV2   Panda\"", myPets);
                Assert.Contains("Label_NameAndLv \"LV1   Parrot\"", myPets);
            }
        }

        [Fact]
        public void HatchingTheEggOnHomeShowsTheNewPet()
        {
            using (GameRun run = new GameRun())
            {
                // This account is on island 2 with no pets, so the egg on home can hatch.
                PlayerState player = Seed(run, "hal", 2, 0, 0);
                run.LoginAs("hal");
                run.WaitFor("BottomRight/EggBtn");
                run.Do("click BottomRight/EggBtn");
                run.WaitFor("SimpleButton_Hatch");
                run.Do("click SimpleButton_Hatch");

                string screen = run.WaitFor("Window_PetHatchSuccess");
                Assert.Contains("Label_GetPre \"You got a new pet!\"", screen);
                Assert.Contains("Label_GetName \"Panda\"", screen);
                lock (run.Server.World)
                {
                    // The hatched pet becomes pet 1, the current pet, and it is the only pet the
                    // player owns.
                    Assert.Equal(1, player.CurrentPet);
                    Assert.Single(player.Pets);
                }
            }
        }

        [Fact]
        public void LoveAndSnacksGrowThePetUntilNoneAreLeft()
        {
            using (GameRun run = new GameRun())
            {
                // One banana and one snack mean love and snacks can each be given exactly once.
                PlayerState player = Seed(run, "fay", 2, 1, 1, new MPetInfo { id = 1, level = 2, curExp = 5 });
                OpenPetWindow(run, "fay");

                // One love raises exp from 5 to 15 of 40 and uses up the only banana.
                run.Do("click IconButton_Love");
                string screen = run.WaitFor("Label_ExpBar \"15/40\"");
                Assert.Contains("Label_LoveValue \"0\"", screen);

                run.Do("click IconButton_Biscuits");
                run.WaitFor("Label_BiscuitsValue \"0\"");
                // A snack starts the skill timer at about an hour. The test waits only for the
                // "00:59:" prefix because the seconds keep running.
                run.WaitFor("Label_SkillValue \"00:59:");
                lock (run.Server.World)
                {
                    // PetLeftTime for pet 1 at the current time being above zero shows the server
                    // started the timer as well.
                    Assert.True(player.PetLeftTime(1, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) > 0);
                }

                // With no bananas left, tapping love opens the short-of-supplies window instead of
                // growing the pet.
                run.Do("click IconButton_Love");
                screen = run.WaitFor("Window_LoveOrPetSnacksShort");
                Assert.Contains("Label_Des \"Hearts to make your pet happy.\"", screen);
            }
        }

        [Fact]
        public void AFullBarLetsThePetLevelUp()
        {
            using (GameRun run = new GameRun())
            {
                // curExp 40 fills the level-2 bar, so the level-up button is shown.
                Seed(run, "lev", 2, 0, 0, new MPetInfo { id = 1, level = 2, curExp = 40 });
                string pet = OpenPetWindow(run, "lev");
                Assert.Contains("IconButton_ExpUp", pet);

                run.Do("click IconButton_ExpUp");
                // At level 3 the label reads "LV 3" with a space, and the bar restarts at 0 of 80.
                string screen = run.WaitFor("Label_PetLv \"LV 3\"");
                Assert.Contains("Label_ExpBar \"0/80\"", screen);
                Assert.Contains("Label_CurrentValue \"Now: +15%\"", screen);
            }
        }

        [Fact]
        public void ChoosingAnotherPetInMyPetsMakesItTheActivePet()
        {
            using (GameRun run = new GameRun())
            {
                PlayerState player = Seed(run, "cho", 2, 0, 0, new MPetInfo { id = 1, level = 2 }, new MPetInfo { id = 2, level = 1 });
                OpenPetWindow(run, "cho");
                run.Do("click IconButton_Home");
                run.WaitFor("Label_NameAndLv \"LV1   Parrot\"");

                // Choosing the second row and going back makes Parrot, pet 2, the current pet on
                // the server as well as on screen.
                run.Do("click List/UIMyPetItem#2");
                run.Do("click Window_PetHome/IconButton_Back");
                string screen = run.WaitFor("Label_PetName \"Parrot\"");
                Assert.DoesNotContain("Window_PetHome", screen);
                lock (run.Server.World)
                {
                    Assert.Equal(2, player.CurrentPet);
                }
            }
        }

        [Fact]
        public void TheEggBeforeItsIslandShowsTheNotice()
        {
            using (GameRun run = new GameRun())
            {
                // Island 1 is before Coral Bay, so tapping the egg only shows the notice.
                Seed(run, "nia", 1, 0, 0);
                run.LoginAs("nia");
                run.WaitFor("BottomRight/EggBtn");
                run.Do("click BottomRight/EggBtn");

                string screen = run.WaitFor("Window_PetNotice");
                Assert.Contains("Label_Des \"A mystery egg! It hatches when you reach Coral Bay.\"", screen);
            }
        }

        [Fact]
        public void PetHelpShowsItsQuestionsAndAnswers()
        {
            using (GameRun run = new GameRun())
            {
                Seed(run, "hel", 2, 0, 0, new MPetInfo { id = 1, level = 1 });
                OpenPetWindow(run, "hel");
                run.Do("click IconButton_Help");

                string screen = run.WaitFor("Window_PetHelp");
                Assert.Contains("Label_Title \"How do I get a pet?\"", screen);
                Assert.Contains("Label_Des \"Tap the egg on your island to hatch it.\"", screen);
            }
        }

        /// <summary>
        /// Makes the account on the server before its first login: tutorial finished, on island
        /// islandId, with these bananas (love), snacks and pets (the first one chosen).
        /// </summary>
        private static PlayerState Seed(GameRun run, string account, int islandId, int bananas, int snacks, params MPetInfo[] pets)
        {
            ServerWorld world = run.Server.World;
            lock (world)
            {
                bool first;
                PlayerState p = world.SignIn("dev:" + account, false, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), out first);
                p.GuidesFinished.AddRange(new[] { 1, 2, 3 });
                p.IslandId = islandId;
                p.ResetBuildings(world.Data);
                p.BananaCount = bananas;
                p.PetSnackCount = snacks;
                // An empty pets list is allowed; CurrentPet is then set to 0.
                p.Pets.AddRange(pets);
                // For example, with Panda (id 1) first the current pet is 1.
                p.CurrentPet = pets.Length > 0 ? pets[0].id : 0;
                return p;
            }
        }

        /// <summary>Logs in and taps the pet on home: the pet window opens with the chosen pet.</summary>
        private static string OpenPetWindow(GameRun run, string account)
        {
            run.LoginAs(account);
            // The test waits for the pet on home to appear before tapping it.
            run.WaitFor("BottomRight/PetItem");
            run.Do("click BottomRight/PetItem");
            return run.WaitFor("PetInfo/Label_PetName");
        }
    }
}
