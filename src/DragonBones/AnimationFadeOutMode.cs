namespace DragonBones
{
    /// <summary>
    /// The animation fade out progrocess mode.
    /// </summary>
    /// <version>DragonBones 3.0</version>
    /// <language>en_US</language>
    public enum AnimationFadeOutMode
    {
        /// <summary>
        /// None is 0 and so the default mode.
        /// </summary>
        None,
        SameLayer,
        SameGroup,
        SameLayerAndGroup,
        All
    }
}
