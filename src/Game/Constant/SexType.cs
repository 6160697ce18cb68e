/*
 * Integer sex codes 1, 2 and 3; constants only.
 */
using Assets.Scripts.Common;

namespace Assets.Scripts.Game.Constant
{
    internal class SexType
    {
        public const int man = 1;
        public const int female = 2;
        public const int other = 3;
    }
}
