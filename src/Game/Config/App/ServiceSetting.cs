using System.Collections.Generic;
using Assets.Scripts.Core.Load;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.Utils.Text;

namespace Assets.Scripts.Game.Config.App
{
    /// <summary>
    /// The service settings, read from Configs/ios_service (or the remote copy): a JSON object with
    /// "servers" (list of {serverName, url}), "app" (this app's values) and "global" (values for
    /// every app). The app's version information is taken from them.
    /// </summary>
    public class ServiceSetting
    {
        private Dictionary<string, object> appValues = new Dictionary<string, object>();
        private Dictionary<string, object> globalValues = new Dictionary<string, object>();

        public ServiceSetting()
        {
            Servers = new List<Server>();
        }

        /// <summary>
        /// The game servers, in file order.
        /// </summary>
        public List<Server> Servers { get; private set; }

        /// <summary>
        /// Version information from the last parsed file; null before.
        /// </summary>
        public RemoteVersion RemoteVersion { get; private set; }

        /// <summary>
        /// Reads the settings from the text. False, keeping the previous settings, when it is not
        /// a JSON object or lists no server with an address.
        /// </summary>
        public bool ParseConfig(string text)
        {
            Dictionary<string, object> dict = Json.Deserialize(text) as Dictionary<string, object>;
            if (dict == null)
            {
                GameLogger.LogError("service config is not a JSON object");
                return false;
            }
            List<Server> servers = new List<Server>();
            List<object> list = dict.ContainsKey("servers") ? dict["servers"] as List<object> : null;
            if (list != null)
            {
                foreach (object item in list)
                {
                    Dictionary<string, object> entry = item as Dictionary<string, object>;
                    string url = ConfigReader.GetString(entry, "url", string.Empty);
                    if (string.IsNullOrEmpty(url))
                    {
                        continue;
                    }
                    Server server = new Server();
                    server.url = url.TrimEnd('/');
                    server.serverName = ConfigReader.GetString(entry, "serverName", server.url);
                    servers.Add(server);
                }
            }
            if (servers.Count == 0)
            {
                GameLogger.LogError("service config lists no server");
                return false;
            }
            Servers = servers;
            appValues = (dict.ContainsKey("app") ? dict["app"] as Dictionary<string, object> : null) ?? new Dictionary<string, object>();
            globalValues = (dict.ContainsKey("global") ? dict["global"] as Dictionary<string, object> : null) ?? new Dictionary<string, object>();

            AppVersionInfo info = new AppVersionInfo();
            info.appVersion = GetValueFromAppOrGlobal("appVersion");
            info.appUpdate = GetBool("appUpdate");
            info.forceUpdate = GetBool("forceUpdate");
            info.appUpdateUrl = GetValueFromAppOrGlobal("appUpdateUrl");
            info.assetsForceUpdate = GetBool("assetsForceUpdate");
            info.appFvalue = GetValueFromAppOrGlobal("appFvalue");
            info.gameId = GetValueFromAppOrGlobal("gameId");
            info.loginKey = GetValueFromAppOrGlobal("loginKey");
            info.IsQuickLogin = GetBool("IsQuickLogin");
            info.openPush = GetBool("openPush");
            info.cdnUrl = GetValueFromAppOrGlobal("cdnUrl");
            info.fanUrl = GetValueFromAppOrGlobal("fanUrl");
            info.fiveStarUrl = GetValueFromAppOrGlobal("fiveStarUrl");
            info.closeFuncIds = GetValueFromAppOrGlobal("closeFuncIds");
            int adStar;
            int.TryParse(GetValueFromAppOrGlobal("adStar"), out adStar);
            info.adStar = adStar;
            RemoteVersion = new RemoteVersion(info);

            // Downloaded resources come from the resource server.
            LoadConfig.RemoteUrl = info.cdnUrl;
            return true;
        }

        /// <summary>
        /// The value under the key in this app's section, else in the global one, else empty.
        /// </summary>
        public string GetValueFromAppOrGlobal(string key)
        {
            if (appValues.ContainsKey(key))
            {
                return ConfigReader.GetString(appValues, key, string.Empty);
            }
            return ConfigReader.GetString(globalValues, key, string.Empty);
        }

        private bool GetBool(string key)
        {
            bool value;
            return bool.TryParse(GetValueFromAppOrGlobal(key), out value) && value;
        }
    }
}
