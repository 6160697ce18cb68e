/*
 * Texture quality levels, with DEFAULT after HIGH as value 3.
 */
namespace Assets.Scripts.Core.World.RenderUI
{
    public enum TextureLevelEnum
    {
        LOW,
        MEDIUM,
        HIGH,
        DEFAULT
    }
}
