/*
 * Integer quality tiers numbered consecutively from 1 to 8, with seven colour tiers from white up
 * to red and then Quility_MOREN. The class holds only constants.
 */
using Assets.Scripts.Common;
using UnityEngine;

namespace Assets.Scripts.Game.Constant
{
    internal class QualityType
    {
        public const int Quality_WHITE = 1;
        public const int Quality_GREEN = 2;
        public const int Quality_BLUE = 3;
        public const int Quality_PURPLE = 4;
        public const int Quality_ORANGE = 5;
        public const int Quality_GOLD = 6;
        public const int Quality_RED = 7;
        public const int Quility_MOREN = 8;
    }
}
