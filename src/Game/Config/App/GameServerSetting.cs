namespace Assets.Scripts.Game.Config.App
{
    /// <summary>
    /// The game server this client talks to: the one picked, else the first of the server list.
    /// </summary>
    public class GameServerSetting
    {
        private readonly ServiceSetting serviceSetting;
        private Server selected;

        public GameServerSetting(ServiceSetting serviceSetting)
        {
            this.serviceSetting = serviceSetting;
        }

        /// <summary>
        /// The picked server; until one is picked, the first listed (null while there is no list).
        /// </summary>
        public Server selectServer
        {
            get
            {
                if (selected != null)
                {
                    return selected;
                }
                return serviceSetting.Servers.Count > 0 ? serviceSetting.Servers[0] : null;
            }
            set { selected = value; }
        }
    }
}
