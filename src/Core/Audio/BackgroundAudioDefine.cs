namespace Assets.Scripts.Core.Audio
{
    /// <summary>
    /// The background music tracks; each plays the clip Audio/Background/&lt;member name&gt;.
    /// </summary>
    public class BackgroundAudioDefine
    {
        public enum AudioBackgroundSoundType
        {
            LogIn,
            MainCity,
        }
    }
}
