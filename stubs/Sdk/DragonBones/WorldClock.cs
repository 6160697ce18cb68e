// Stand-in for the DragonBones Unity runtime's world clock: the list of armatures it advances, emptied by Clear.
using System.Collections.Generic;

namespace DragonBones
{
    /// <summary>
    /// Advances the armatures added to it. No armature of this runtime is built here (the game's
    /// DragonAnimation runs without it), so the list stays as Clear leaves it.
    /// </summary>
    public class WorldClock
    {
        private readonly List<object> animatables = new List<object>();

        /// <summary>
        /// Drops every armature from the clock, so none is advanced any more.
        /// </summary>
        public void Clear()
        {
            animatables.Clear();
        }
    }
}
