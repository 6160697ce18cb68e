namespace Assets.Scripts.Game.Config.Platform
{
    /// <summary>
    /// Stored login channel values (LoginController.LoginStoreType).
    /// </summary>
    public static class StoreType
    {
        /// <summary>
        /// No login stored: the player starts at the login screen.
        /// </summary>
        public const int NULL = 0;
    }
}
