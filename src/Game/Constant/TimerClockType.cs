/*
 * String names for two timer clocks, where each value matches its constant's name.
 */
using Assets.Scripts.Common;

namespace Assets.Scripts.Game.Constant
{
    internal class TimerClockType
    {
        public const string Clock_Engery = "Clock_Engery";
        public const string Clock_Activity = "Clock_Activity";

    }
}
