using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.Utils.Text;
using Assets.Scripts.Game.Config.Platform;

namespace Assets.Scripts.Game.Config.App
{
    /// <summary>
    /// The app's build settings, read from Configs/AppConfig (a JSON object) at boot.
    /// </summary>
    public class AppSetting
    {
        /// <summary>
        /// Whether the client log is shown; the settings file sets it, a typed code can turn it on.
        /// </summary>
        public static bool IsShowLog;

        /// <summary>
        /// Whether the extension packages (the audio package) are loaded; their loads may take longer.
        /// </summary>
        public static bool IsLoadExtendsPackage;

        public AppSetting()
        {
            AppVersion = string.Empty;
            ResVersion = string.Empty;
            Language = string.Empty;
            ServicePath = string.Empty;
        }

        /// <summary>
        /// The app's version, e.g. "1.0.0", compared with the server's to offer an update.
        /// </summary>
        public string AppVersion { get; private set; }

        /// <summary>
        /// The resources' version shown on the login screen.
        /// </summary>
        public string ResVersion { get; private set; }

        /// <summary>
        /// Development build: server picker and debug account on the login screen.
        /// </summary>
        public bool IsDebug { get; private set; }

        /// <summary>
        /// The locale sent with logins, e.g. "en_US".
        /// </summary>
        public string Language { get; private set; }

        /// <summary>
        /// Whether the server list comes from ServicePath rather than from Configs/ios_service.
        /// </summary>
        public bool IsLoadRemoteConfig { get; private set; }

        /// <summary>
        /// The address the remote server list is under.
        /// </summary>
        public string ServicePath { get; private set; }

        /// <summary>
        /// Whether every resource ships inside the app, so no package is downloaded or loaded.
        /// </summary>
        public bool IsFullResApp { get; private set; }

        /// <summary>
        /// Reads the settings from the file's text; also sets the platform SDK the file names
        /// ("sdk": dev, fb or ioshw). False when the text is not a JSON object.
        /// </summary>
        public bool ParseConfig(string text)
        {
            Dictionary<string, object> dict = Json.Deserialize(text) as Dictionary<string, object>;
            if (dict == null)
            {
                GameLogger.LogError("AppConfig is not a JSON object");
                return false;
            }
            AppVersion = ConfigReader.GetString(dict, "appVersion", string.Empty);
            ResVersion = ConfigReader.GetString(dict, "resVersion", string.Empty);
            IsDebug = ConfigReader.GetBool(dict, "isDebug", false);
            Language = ConfigReader.GetString(dict, "language", string.Empty);
            IsLoadRemoteConfig = ConfigReader.GetBool(dict, "isLoadRemoteConfig", false);
            ServicePath = ConfigReader.GetString(dict, "servicePath", string.Empty);
            IsFullResApp = ConfigReader.GetBool(dict, "isFullResApp", true);
            IsLoadExtendsPackage = ConfigReader.GetBool(dict, "isLoadExtendsPackage", false);
            IsShowLog = ConfigReader.GetBool(dict, "isShowLog", false);

            string sdk = ConfigReader.GetString(dict, "sdk", string.Empty);
            PlatformConfig.SDKs sdkType;
            if (Enum.TryParse(sdk, true, out sdkType))
            {
                PlatformConfig.sdkTypeString = sdk;
                PlatformConfig.SdkType = sdkType;
            }
            return true;
        }
    }
}
