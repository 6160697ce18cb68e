namespace Assets.Scripts.Game.Config.Platform
{
    /// <summary>
    /// Login methods the login screens pass to BasePlatform.LoginByType.
    /// </summary>
    public static class LoginMothod
    {
        /// <summary>
        /// Login with the account typed on the login screen.
        /// </summary>
        public const int Account = 1;

        /// <summary>
        /// Quick (guest) login by device id.
        /// </summary>
        public const int Facebook_Quick = LoginSDKType.QuickLogin;

        /// <summary>
        /// Facebook login.
        /// </summary>
        public const int FaceBook = LoginSDKType.Facebook;
    }
}
