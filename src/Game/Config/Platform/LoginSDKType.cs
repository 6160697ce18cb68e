namespace Assets.Scripts.Game.Config.Platform
{
    /// <summary>
    /// Login type codes the platforms branch on; the same numbers are stored as LoginStoreType.
    /// </summary>
    public static class LoginSDKType
    {
        /// <summary>
        /// Quick (guest) login by device id.
        /// </summary>
        public const int QuickLogin = 2;

        /// <summary>
        /// Facebook login; a stored type of 3 marks a Facebook-connected player.
        /// </summary>
        public const int Facebook = 3;
    }
}
