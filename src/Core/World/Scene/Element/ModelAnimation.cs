using UnityEngine;

namespace Assets.Scripts.Core.World.Scene.Element
{
    /// <summary>
    /// Plays the clips of a model's Animation component.
    /// </summary>
    public class ModelAnimation
    {
        public Animation Animation { get; private set; }

        public ModelAnimation(Animation animation)
        {
            Animation = animation;
        }

        /// <summary>
        /// Plays the clip called name at the given speed (1 is normal).
        /// </summary>
        public void Play(string name, float speed)
        {
            if (Animation == null)
            {
                return;
            }
            AnimationState state = Animation[name];
            if (state != null)
            {
                state.speed = speed;
            }
            Animation.Play(name);
        }
    }
}
