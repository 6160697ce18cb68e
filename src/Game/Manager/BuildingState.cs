/*
 * Building states: normal at 0, then two attack states at 1 and 2.
 */
namespace Assets.Scripts.Game.Manager
{
    public enum BuildingState
    {
        normal = 0,
        attack_1 = 1,
        attack_2 = 2
    }
}
