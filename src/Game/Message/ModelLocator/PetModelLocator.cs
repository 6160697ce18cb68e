using System.Collections.Generic;

namespace Assets.Scripts.Game.Message.ModelLocator
{
    /// <summary>
    /// Lazily created shared store for the player's pets: the pet list, the chosen pet, the last
    /// hatched pet and the chosen pet's skill time left.
    /// </summary>
    internal class PetModelLocator : Model
    {
        private static PetModelLocator instance;

        private List<MPetInfo> _petInfoList = new List<MPetInfo>();

        public static PetModelLocator Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PetModelLocator();
                }
                return instance;
            }
        }

        /// <summary>
        /// Every pet the player owns, as the server last sent them.
        /// </summary>
        public List<MPetInfo> petInfoList
        {
            get { return _petInfoList; }
            set { _petInfoList = value; }
        }

        /// <summary>
        /// Id of the pet that follows the player; 0 while none is chosen.
        /// </summary>
        public int currentChoosePetId { get; set; }

        /// <summary>
        /// Id of the pet hatched last.
        /// </summary>
        public int hatchPetId { get; set; }

        /// <summary>
        /// Time the chosen pet's skill still runs, in milliseconds.
        /// </summary>
        public long petSkillTime { get; set; }

        /// <summary>
        /// Drops the callbacks and the instance, so the next access starts with no pets.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            instance = null;
        }
    }
}
