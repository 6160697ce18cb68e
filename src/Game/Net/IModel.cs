/*
 * Empty abstract base class with no members, usable as a common model type.
 */
namespace Assets.Scripts.Game.Net
{
    public abstract class IModel
    {
    }
}
