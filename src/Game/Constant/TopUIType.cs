/*
 * Integer ids for top-layer UI: the guide point, talk, reward and stage lock use 1 to 4, and the
 * message uses 10.
 */
using Assets.Scripts.Common;
using Assets.Scripts.Game.UI;

namespace Assets.Scripts.Game.Constant
{
    internal class TopUIType
    {
        public const int TOP_GUIDE_POINT = 1;
        public const int TOP_GUIDE_TALK = 2;
        public const int TOP_GUIDE_REWARD = 3;
        public const int TOP_GUIDE_STAGELOCK = 4;

        public const int TOP_MESSAGE = 10;
    }
}
