// Stand-in for the game's server: pets.
using System;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Template;

namespace GameServer
{
    /// <summary>
    /// Pets by the Pet table: hatching the egg of an island reached, love (experience), snacks
    /// (the skill's time), levelling and choosing the pet on the wheel.
    /// </summary>
    internal static class PetHandlers
    {
        public static void Register(HandlerTable t)
        {
            t.On<CSPetSimpleInfo>((r, m) => r.Reply(new SCPetSimpleInfo { curChoosedPet = r.Player.CurrentPet, state = CharacterHandlers.PetState(r, r.Player.CurrentPet) }));
            t.On<CSAllPetInfo>(AllPetInfo);
            t.On<CSHatchPet>(Hatch);
            t.On<CSUseLove>(UseLove);
            t.On<CSUseFood>(UseFood);
            t.On<CSLevelUp>(LevelUp);
            t.On<CSChangePet>(ChangePet);
        }

        private static MPetInfo Find(GameRequest r, int petId)
        {
            return r.Player.Pets.Find(p => p.id == petId);
        }

        private static PetConfigTemplate Config(GameRequest r)
        {
            return r.Data.Pet.petConfigTemplate[0];
        }

        /// <summary>
        /// Adds experience to an owned pet, up to what its level needs.
        /// </summary>
        internal static void AddExp(GameRequest r, int petId, int exp)
        {
            MPetInfo pet = Find(r, petId);
            PetTemplate level = pet == null ? null : r.Data.GetPetLevel(pet.id, pet.level);
            if (level != null)
            {
                pet.curExp = Math.Min(level.upExp, pet.curExp + exp);
            }
        }

        /// <summary>
        /// Extra gold in percent from the chosen pet's coin skill while it is fed.
        /// </summary>
        internal static int GoldSkillPercent(GameRequest r)
        {
            MPetInfo pet = Find(r, r.Player.CurrentPet);
            if (pet == null || r.Player.PetLeftTime(pet.id, r.Now) <= 0)
            {
                return 0;
            }
            PetTemplate level = r.Data.GetPetLevel(pet.id, pet.level);
            return level != null && level.skillType == 1 ? level.skillPower : 0;
        }

        private static MPetInfo Snapshot(GameRequest r, MPetInfo pet)
        {
            long left = r.Player.PetLeftTime(pet.id, r.Now);
            return new MPetInfo { id = pet.id, level = pet.level, curExp = pet.curExp, state = left > 0 ? 1 : 0, leftTime = left };
        }

        private static void AllPetInfo(GameRequest r, CSAllPetInfo m)
        {
            SCAllPetInfo reply = new SCAllPetInfo { curChoosedPet = r.Player.CurrentPet };
            foreach (MPetInfo pet in r.Player.Pets)
            {
                reply.petInfoList.Add(Snapshot(r, pet));
            }
            r.Reply(reply);
        }

        /// <summary>
        /// Hatches the first pet not yet owned whose island the player has reached.
        /// </summary>
        private static void Hatch(GameRequest r, CSHatchPet m)
        {
            PlayerState p = r.Player;
            PetTemplate found = null;
            if (p.IslandId >= Config(r).eggIslandId)
            {
                found = r.Data.Pet.petTemplates.Find(t => t.petLv == 1 && t.getPetIslandId <= p.IslandId && Find(r, t.petId) == null);
            }
            if (found == null)
            {
                r.Reply(new SCHatchPet { result = false, petId = 0, petState = 0 });
                return;
            }
            p.Pets.Add(new MPetInfo { id = found.petId, level = 1, curExp = 0, state = 0, leftTime = 0 });
            if (p.CurrentPet == 0)
            {
                p.CurrentPet = found.petId;
            }
            r.Reply(new SCHatchPet { result = true, petId = found.petId, petState = 0 });
        }

        /// <summary>
        /// One love (banana) gives the Pet config's love experience, up to the level's need.
        /// </summary>
        private static void UseLove(GameRequest r, CSUseLove m)
        {
            MPetInfo pet = Find(r, m.petId);
            PetTemplate level = pet == null ? null : r.Data.GetPetLevel(pet.id, pet.level);
            if (level == null || r.Player.BananaCount <= 0 || pet.curExp >= level.upExp)
            {
                r.Reply(new SCUseLove { result = false, petId = m.petId, newExp = pet == null ? 0 : pet.curExp });
                return;
            }
            r.Player.BananaCount--;
            pet.curExp = Math.Min(level.upExp, pet.curExp + Config(r).loveExp);
            r.Player.Progress(r.Data, 4);
            r.ReplyCharacter();
            r.Reply(new SCUseLove { result = true, petId = pet.id, newExp = pet.curExp });
        }

        /// <summary>
        /// One snack adds the Pet config's time to the pet's skill.
        /// </summary>
        private static void UseFood(GameRequest r, CSUseFood m)
        {
            MPetInfo pet = Find(r, m.id);
            if (pet == null || r.Player.PetSnackCount <= 0)
            {
                r.Reply(new SCUseFood { result = false, petId = m.id, newLeftTime = pet == null ? 0 : r.Player.PetLeftTime(pet.id, r.Now) });
                return;
            }
            r.Player.PetSnackCount--;
            long end = r.Now + r.Player.PetLeftTime(pet.id, r.Now) + Config(r).petAddTime * 1000L;
            r.Player.PetSkillEnd[pet.id] = end;
            r.Player.Progress(r.Data, 3);
            r.ReplyCharacter();
            r.Reply(new SCUseFood { result = true, petId = pet.id, newLeftTime = end - r.Now });
        }

        /// <summary>
        /// A pet with the experience its level needs goes up one level.
        /// </summary>
        private static void LevelUp(GameRequest r, CSLevelUp m)
        {
            MPetInfo pet = Find(r, m.id);
            PetTemplate level = pet == null ? null : r.Data.GetPetLevel(pet.id, pet.level);
            if (level == null || pet.curExp < level.upExp || r.Data.GetPetLevel(pet.id, pet.level + 1) == null)
            {
                r.Reply(new SCLevelUp { result = false, petId = m.id, newLevel = pet == null ? 0 : pet.level, newExp = pet == null ? 0 : pet.curExp });
                return;
            }
            pet.level++;
            pet.curExp = 0;
            r.Reply(new SCLevelUp { result = true, petId = pet.id, newLevel = pet.level, newExp = pet.curExp });
        }

        private static void ChangePet(GameRequest r, CSChangePet m)
        {
            MPetInfo pet = Find(r, m.id);
            if (pet == null)
            {
                r.Reply(new SCChangePet { result = false, curPetId = r.Player.CurrentPet, curPetState = CharacterHandlers.PetState(r, r.Player.CurrentPet), curPetLeftTime = r.Player.PetLeftTime(r.Player.CurrentPet, r.Now) });
                return;
            }
            r.Player.CurrentPet = pet.id;
            long left = r.Player.PetLeftTime(pet.id, r.Now);
            r.Reply(new SCChangePet { result = true, curPetId = pet.id, curPetState = left > 0 ? 1 : 0, curPetLeftTime = left });
        }
    }
}
