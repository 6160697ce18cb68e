using System.Collections.Generic;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Template;

namespace Assets.Scripts.Game.Manager
{
    /// <summary>
    /// Answers pet questions from the Pet table and the player's pets: the table rows of a pet at a
    /// level, the owned pets, and the eggs waiting to hatch on the islands reached.
    /// </summary>
    public class PetManager
    {
        /// <summary>
        /// One entry of the pet home list: an owned pet (isPet) or an egg still to hatch.
        /// </summary>
        public class PetData
        {
            public int id;

            public bool isPet;
        }

        private static PetManager instance;

        private List<int> toHatchPetIds = new List<int>();

        public static PetManager singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new PetManager();
                }
                return instance;
            }
        }

        private Pet PetTable
        {
            get { return TemplateManager.GetTemplate<Pet>(); }
        }

        /// <summary>
        /// The pet settings row (egg island, experience gains); null when the table is missing or
        /// empty.
        /// </summary>
        public PetConfigTemplate GetPetConfigTemplate()
        {
            Pet table = PetTable;
            if (table == null || table.petConfigTemplate.Count == 0)
            {
                return null;
            }
            return table.petConfigTemplate[0];
        }

        /// <summary>
        /// The table row of pet petId at level lv; null when there is none (e.g. past the top level).
        /// </summary>
        public PetTemplate GetPetTemplateByIdAndLv(int petId, int lv)
        {
            Pet table = PetTable;
            if (table == null)
            {
                return null;
            }
            return table.petTemplates.Find(t => t.petId == petId && t.petLv == lv);
        }

        /// <summary>
        /// The player's pet with this id; null when the player does not own it.
        /// </summary>
        public MPetInfo GetPetInfoById(int id)
        {
            List<MPetInfo> pets = PetModelLocator.Instance.petInfoList;
            if (pets == null)
            {
                return null;
            }
            return pets.Find(p => p.id == id);
        }

        /// <summary>
        /// Works out (and keeps for GetPetDatas) the pets that can hatch with the player on island
        /// mapId: once the egg island is reached, every pet whose island is reached and that the
        /// player does not own yet.
        /// </summary>
        public List<int> GetAllToHatchPetIds(int mapId)
        {
            var ids = new List<int>();
            PetConfigTemplate config = GetPetConfigTemplate();
            Pet table = PetTable;
            if (config != null && table != null && mapId >= config.eggIslandId)
            {
                foreach (PetTemplate t in table.petTemplates)
                {
                    if (t.petLv == 1 && t.getPetIslandId <= mapId && !ids.Contains(t.petId) && GetPetInfoById(t.petId) == null)
                    {
                        ids.Add(t.petId);
                    }
                }
            }
            toHatchPetIds = ids;
            return ids;
        }

        /// <summary>
        /// The pet home list: the owned pets in the order the server sent them, then one egg for each
        /// pet still to hatch (as last worked out, less the pets hatched since).
        /// </summary>
        public List<PetData> GetPetDatas()
        {
            var list = new List<PetData>();
            List<MPetInfo> pets = PetModelLocator.Instance.petInfoList;
            if (pets != null)
            {
                foreach (MPetInfo pet in pets)
                {
                    list.Add(new PetData { id = pet.id, isPet = true });
                }
            }
            foreach (int id in toHatchPetIds)
            {
                if (GetPetInfoById(id) == null)
                {
                    list.Add(new PetData { id = id, isPet = false });
                }
            }
            return list;
        }
    }
}
