namespace Assets.Scripts.Game.Config.App
{
    /// <summary>
    /// One game server from the server list: its shown name and its base address.
    /// </summary>
    public class Server
    {
        public string serverName;

        /// <summary>
        /// Base address, e.g. http://host:port; requests go to url + "/request", logins to
        /// url + "/quickLogin?..." and the like.
        /// </summary>
        public string url;
    }
}
