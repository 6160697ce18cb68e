namespace Assets.Scripts.Core.Audio
{
    /// <summary>
    /// The UI sounds; each plays the clip Audio/UI/&lt;member name&gt;.
    /// </summary>
    public class UISoundAudioDefine
    {
        public enum AudioUISoundType
        {
            /// <summary>The usual button sound.</summary>
            Default,
            OnClick,
        }
    }
}
