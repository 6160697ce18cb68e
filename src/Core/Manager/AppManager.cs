using Assets.Scripts.Core.Base;
using Assets.Scripts.Game.Config.App;
using UnityEngine;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// The app's settings (AppSetting from Configs/AppConfig, ServiceSetting from the server list,
    /// the chosen game server, the remote version information) and facts about the device.
    /// </summary>
    public class AppManager : BaseManager
    {
        public AppManager()
        {
            AppSetting = new AppSetting();
            ServiceSetting = new ServiceSetting();
            GameServerSetting = new GameServerSetting(ServiceSetting);
        }

        public static AppManager Instance
        {
            get { return SingletonProvider<AppManager>.Instance; }
        }

        /// <summary>
        /// True unless the device has no network at all.
        /// </summary>
        public static bool HasNetwork
        {
            get { return Application.internetReachability != NetworkReachability.NotReachable; }
        }

        /// <summary>
        /// True when the network is the mobile carrier's (data may cost money).
        /// </summary>
        public static bool IsCarrierData
        {
            get { return Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork; }
        }

        public AppSetting AppSetting { get; private set; }

        public ServiceSetting ServiceSetting { get; private set; }

        public GameServerSetting GameServerSetting { get; private set; }

        /// <summary>
        /// The version information from the server list; null until it is parsed.
        /// </summary>
        public RemoteVersion RemoteVersion
        {
            get { return ServiceSetting.RemoteVersion; }
        }

        /// <summary>
        /// The device's unique id.
        /// </summary>
        public string DeviceID
        {
            get { return SystemInfo.deviceUniqueIdentifier; }
        }

        /// <summary>
        /// The device's model name.
        /// </summary>
        public string DeviceModel
        {
            get { return SystemInfo.deviceModel; }
        }

        /// <summary>
        /// The platform the app runs on.
        /// </summary>
        public RuntimePlatform DeviceType
        {
            get { return Application.platform; }
        }

        /// <summary>
        /// True on a device with under 1 GB of memory: sound starts off there.
        /// </summary>
        public bool IsLowestPhone()
        {
            return SystemInfo.systemMemorySize > 0 && SystemInfo.systemMemorySize < 1024;
        }

        /// <summary>
        /// Turns the engine log on for debug builds or when the log is asked for, off otherwise.
        /// </summary>
        public void InitLog()
        {
            Debug.unityLogger.logEnabled = AppSetting.IsDebug || AppSetting.IsShowLog;
        }
    }
}
