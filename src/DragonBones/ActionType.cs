/*
 * Animation action kinds, numbered from Play = 0 up to FadeOut = 5.
 */
namespace DragonBones
{
    /// <version>DragonBones 3.0</version>
    /// <language>en_US</language>
    public enum ActionType
    {
        Play = 0,
        Stop,
        GotoAndPlay,
        GotoAndStop,
        FadeIn,
        FadeOut
    }
}
