// Stand-in for the DragonBones Unity runtime's factory: only its shared clock, which the game clears on logout.
namespace DragonBones
{
    /// <summary>
    /// Makes the skeletal armatures; here only the clock they all run on.
    /// </summary>
    public class UnityFactory
    {
        private static readonly WorldClock sharedClock = new WorldClock();

        /// <summary>
        /// The clock that advances every armature the factory made.
        /// </summary>
        public static WorldClock clock
        {
            get { return sharedClock; }
        }
    }
}
