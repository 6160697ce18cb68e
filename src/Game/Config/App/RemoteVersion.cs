namespace Assets.Scripts.Game.Config.App
{
    /// <summary>
    /// The version information that came with the server list.
    /// </summary>
    public class RemoteVersion
    {
        public RemoteVersion(AppVersionInfo appVersion)
        {
            AppVersion = appVersion;
        }

        public AppVersionInfo AppVersion { get; private set; }
    }
}
