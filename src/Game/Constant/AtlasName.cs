/*
 * Atlas name strings for animations and effects. WheelAtlas is a format pattern rather than a
 * finished name.
 */
using System;

namespace Assets.Scripts.Game.Constant
{
    internal class AtlasName
    {
        /// <summary>
        /// Fill the {0} with string.Format: string.Format(WheelAtlas, 2) gives "Wheel2Atlas".
        /// </summary>
        public const String WheelAtlas = "Wheel{0}Atlas";
        public const String PigAnimation = "PigAnimationAtlas";
        public const String DefenseAnimation = "DefenseAnimationAtlas";
        public const String BombAnimation = "BombAnimationAtlas";
        public const String FireAnimation = "FireAnimationAtlas";
        public const String Shield = "ShieldAtlas";
        public const String PetHatchAnimation = "PetHatchAnimationAtlas";


    }
}
