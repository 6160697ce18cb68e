/*
 * Integer ids for the main, steal and attack face screens.
 */
namespace Assets.Scripts.Game.Constant
{
    public class FaceUIType
    {
        public const int MAIN_FACE = 1;
        public const int STEAL_FACE = 2;
        public const int ATTACK_FACE = 3; 
    }
}
