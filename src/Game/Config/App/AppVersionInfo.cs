namespace Assets.Scripts.Game.Config.App
{
    /// <summary>
    /// What the server side says about this app: newest version and update rules, keys, addresses
    /// and switches. Strings default to empty.
    /// </summary>
    public class AppVersionInfo
    {
        public string appVersion = string.Empty;
        /// <summary>Ask to update when the local app version is older.</summary>
        public bool appUpdate;
        /// <summary>The update may not be declined.</summary>
        public bool forceUpdate;
        public string appUpdateUrl = string.Empty;
        /// <summary>Resources must be updated before play (packaged builds only).</summary>
        public bool assetsForceUpdate;
        /// <summary>The channel value sent as "f" with logins and reports.</summary>
        public string appFvalue = string.Empty;
        public string gameId = string.Empty;
        /// <summary>The key login and ad requests are signed with.</summary>
        public string loginKey = string.Empty;
        public bool IsQuickLogin;
        public bool openPush;
        /// <summary>Resource server address; shares are under cdnUrl/share/.</summary>
        public string cdnUrl = string.Empty;
        public string fanUrl = string.Empty;
        public string fiveStarUrl = string.Empty;
        /// <summary>Function ids switched off, separated by ';'.</summary>
        public string closeFuncIds = string.Empty;
        /// <summary>Ads are offered only from this many stars on.</summary>
        public int adStar;
    }
}
