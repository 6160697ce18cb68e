/*
 * Empty abstract base class with no members, usable as a common message type.
 */
namespace Assets.Scripts.Game.Net
{
    public abstract class IGameMessage
    {
    }
}
