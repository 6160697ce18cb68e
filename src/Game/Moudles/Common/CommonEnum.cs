namespace Assets.Scripts.Game.Moudles.Common
{
    /// <summary>
    /// Enums shared by the modules.
    /// </summary>
    public class CommonEnum
    {
        /// <summary>
        /// Pet ids, as PetTemplate.petId and the pet messages number them.
        /// </summary>
        public enum PetType
        {
            PET_PANDA = 1
        }
    }
}
