/*
 * Nine anchor positions: center, four edges and four corners, numbered 0 to 8.
 */
namespace Assets.Scripts.Core.World
{
    public enum Anchor
    {
        Center,
        TopLeft,
        Top,
        TopRight,
        Left,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }
}
