/*
 * Drives startup as a chain of callbacks, each advancing the loading bar and starting the next
 * step. The steps run in order: app config, service config, app version check, resource update,
 * asset bundle loading, then game setup. Failures in network or parsing steps go to
 * TipManager.OnFailReUpdate with UpdateServiceConfig, so a retry resumes from that step.
 * Full-resource builds skip both the forced resource update and bundle loading. The chain ends by
 * logging in through the current platform or by activating the login state.
 */
using System;
using Assets.Scripts.Core.Load;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Moudles.Login;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Template; 
using System.IO;
using UnityEngine;

namespace Assets.Scripts.Game.State {
    public class BootState : GameState {

        private QueueLoad mLoadList;

        public BootState() {
        }

        /// <summary>
        /// The loading bar moves to 0.15 with UpdateAppConfig as its callback, which starts the
        /// chain.
        /// </summary>
        public override void Enter(GameStateType fromGameStateType, StateParam param) {
            LoginController.Instance.Init();
            SceneManager.Instance.ShowLoading(false, string.Empty, 0, false, 0.5f, true);
            SceneManager.Instance.UpdateLoadingProgress(0.15f, UpdateAppConfig, 0.3f);
        }

        private void UpdateAppConfig() {
            GameLogger.Log("UpdateAppConfig");
            TextAsset text = Resources.Load("Configs/AppConfig") as TextAsset;
            // Without the bundled AppConfig, the chain stops here and no later step runs.
            if (text != null) {
                AppManager.Instance.AppSetting.ParseConfig(text.text);
                AppManager.Instance.InitLog();
                // The preload language table is parsed first so the loading tips can be localised.
                // StartApp parses a table again from the built-in config path.
                TextAsset t = Resources.Load(ResourcePath.PRE_LANG_PATH) as TextAsset;
                if (t != null) {
                    Lang.Instance.InitParse(t.text);
                    SceneManager.Instance.UpdateLoadingTip(Lang.GetValue(MoudleName.preLoading, "loading"));
                }
                UpdateServiceConfig();
            }
        }

        private void UpdateServiceConfig() {
            GameLogger.Log("UpdateServiceConfig");
            SceneManager.Instance.UpdateLoadingProgress(0.2f, null, 0.5f);
            // With no network, a retry prompt is shown that calls this method again, and this
            // method returns.
            if (!AppManager.HasNetwork) {
                TipManager.Instance.OnFailReUpdate(new Action(this.UpdateServiceConfig));
                return;
            }

            // The remote config reaches ResHandler through the loader. The local fallback calls
            // ResHandler directly with a path whose file name passes the check there.
            if (AppManager.Instance.AppSetting.IsLoadRemoteConfig) {
                ResourceManager.Instance.LoadWebUrl(ResourcePath.ServiceUrl, FileType.res_text, new Action<string, LoaderEvent, object>(this.ResHandler), false, true);
            } else {
                TextAsset text = Resources.Load("Configs/ios_service") as TextAsset;
                if (text != null) {
                    this.ResHandler("Configs/ios_service", LoaderEvent.Complete, text.text);
                }
            }
        }

        /// <summary>
        /// Only a completed load whose file name, without extension, is ios_service gets parsed. A
        /// path ending in ios_service.txt matches, while any other name completes without advancing
        /// the chain.
        /// </summary>
        private void ResHandler(string path, LoaderEvent eventType, object data) {
            string Filename = Path.GetFileNameWithoutExtension(path);
            Debug.Log(Filename + ":" + eventType + ":" + data);
            bool flag;
            switch (eventType) {
                case LoaderEvent.Complete:
                    if (Filename.Equals("ios_service")) {
                        flag = AppManager.Instance.ServiceSetting.ParseConfig((string)data);
                        // A failed parse shows a tip and offers a retry of UpdateServiceConfig
                        // instead of moving on.
                        if (!flag) {
                            SceneManager.Instance.UpdateLoadingTip(Lang.GetValue(MoudleName.preLoading, "parseError", Filename));
                            TipManager.Instance.OnFailReUpdate(new Action(this.UpdateServiceConfig));
                        } else {
                            CheckAppVersion();
                        }
                    }
                    break;
                case LoaderEvent.Progress:
                    break;
                case LoaderEvent.Error:
                    SceneManager.Instance.UpdateLoadingTip(Lang.GetValue(MoudleName.preLoading, "loadError", Filename));
                    TipManager.Instance.OnFailReUpdate(new Action(this.UpdateServiceConfig));
                    break;
            }
        }

        private void CheckAppVersion() {
            GameLogger.Log("CheckAppVersion");
            SceneManager.Instance.UpdateLoadingProgress(0.25f, null, 0.5f);

            bool _AppUpdate = AppManager.Instance.RemoteVersion.AppVersion.forceUpdate;
            bool _AssetsAppUpdate = AppManager.Instance.RemoteVersion.AppVersion.appUpdate;
            // The update prompt appears only when appUpdate is set and CompareVersion returns -1
            // for the local version against the remote one. Otherwise the resource check follows
            // at once.
            if (_AssetsAppUpdate && UpdateManager.CompareVersion(AppManager.Instance.AppSetting.AppVersion, AppManager.Instance.RemoteVersion.AppVersion.appVersion) == -1) {
                //提示是否更新
                TipManager.Instance.GameAlert(TipManager.PREALERTID, Lang.GetValue(Assets.Scripts.Game.UI.MoudleName.preLoading, "updateApp"), !_AppUpdate,
                    delegate(bool result2) {
                        // Accepting opens the update URL and quits the app, while declining
                        // continues with the resource check.
                        if (result2) {
                            //AppDownload
                            Application.OpenURL(AppManager.Instance.RemoteVersion.AppVersion.appUpdateUrl);
                            Application.Quit();
                        } else {
                            CheckResVersion(); //检测资源更新
                        }

                    }, Lang.GetValue(Assets.Scripts.Game.UI.MoudleName.preLoading, "ok"), Lang.GetValue(Assets.Scripts.Game.UI.MoudleName.preLoading, "cancel"), Lang.GetValue(Assets.Scripts.Game.UI.MoudleName.preLoading, "updateAppTitle"), false);
            } else {
                CheckResVersion(); //检测资源更新
            }
        }

        private void CheckResVersion() {
            GameLogger.Log("CheckResVersion");
            SceneManager.Instance.UpdateLoadingProgress(0.3f, null, 0.5f);
            //强制更新
            if (!AppManager.Instance.AppSetting.IsFullResApp && AppManager.Instance.RemoteVersion.AppVersion.assetsForceUpdate) {
                // A forced resource update applies only to builds without full resources, and
                // UpdateManager is given LoadAssets to call when it finishes.
                UpdateManager.Instance.Start(LoadAssets);

            } else { //不需强制更新
                LoadAssets();
            }
        }

        private void LoadAssets() {
            GameLogger.Log("LoadAssets");
            SceneManager.Instance.UpdateLoadingTip(Lang.GetValue(MoudleName.preLoading, "loadRes"));
            SceneManager.Instance.UpdateLoadingProgress(0.5f, null, 0);

            // Full-resource builds go straight to AllDone and load no bundles.
            if (AppManager.Instance.AppSetting.IsFullResApp) {
                AllDone();
                return;
            }

            // Local version info is loaded before the bundles, with LoadAllAssets as its callback.
            UpdateManager.Instance.LoadLocalInfo(LoadAllAssets);
        }

        private void LoadAllAssets() {
            GameLogger.Log("LoadAllAssets");
            // Each completed bundle is registered with AssetsManager under its load path, and
            // other events are only logged.
            Action<string, LoaderEvent, object> _Handler = delegate(string path, LoaderEvent eventType, object data) {
                Debug.Log("-------eventType:" + eventType + " path:" + path + "data:" + data);
                if (eventType == LoaderEvent.Complete) {
                    AssetsManager.Instance.AddPackage(path, data as AssetBundle);
                }
            };
            // The queue is kept in a field so it stays referenced while loading runs.
            mLoadList = new QueueLoad();
            mLoadList.AddCallBack(_Handler, LoadComplete, LoadProgress);

            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            // The audio bundle is queued only when extension packages are enabled, while data and
            // icon are always queued.
            if (Config.App.AppSetting.IsLoadExtendsPackage) {
                list.Add(AssetsManager.ASSETS_AUDIO);
            }
            list.Add(AssetsManager.ASSETS_DATA);
            list.Add(AssetsManager.ASSETS_ICON);

            mLoadList.SetLoadList(list);
            mLoadList.Load(true, true, true);
        }

        private void LoadProgress(float progress) {
            // Progress is treated as 0 to 100 and capped at 75 before scaling. A value of 90 shows
            // as 0.75, which stays below the 0.8 that AllDone sets.
            progress = Math.Min(progress, 75);
            SceneManager.Instance.UpdateLoadingProgress(progress / 100f, null, 0.1f);
        }

        private void LoadComplete(LoaderEvent eventType) {
            GameLogger.Log("preRes loaded");
            AllDone();
        }

        private void AllDone() {
            GameLogger.Log("AllDone");
            // StartApp runs as the callback of this progress update.
            SceneManager.Instance.UpdateLoadingProgress(0.8f, StartApp, 0.3f);
        }

        private void StartApp() {
            GameLogger.Log("Start App");


            // The language table is parsed again, this time from the built-in config path.
            TextAsset t = AssetsManager.Instance.LoadLang(ResourcePath.BUILDIN_CONFIG_PATH + "lang");
            if (t != null) {
                Lang.Instance.InitParse(t.text);
            }

            //数据模型
            TemplateManager.Instance.Init();
            // Templates and message mappings are set up before the platform calls below.
            GameMessageMapper.Singleton.InitAllGameMessage();
            GameMessageMapper.Singleton.InitCodeMsgMap();

            //数据上报
            PlatformManager.Instance.InitJpush();
            PlatformManager.Instance.InitAdjust();

            BasePlatform platform = PlatformManager.Instance.CurPlatform;
            if (platform != null) {
                platform.StartReport();
            }

            // Platform login runs only when a platform exists, LoginController holds a store type
            // other than NULL, and the build is not in debug mode. Otherwise the login state is
            // activated with GT_BOOT as the previous state.
            if (platform != null && LoginController.Instance.LoginStoreType != StoreType.NULL && !AppManager.Instance.AppSetting.IsDebug) {
                platform.LoginByType(LoginController.Instance.LoginStoreType);
            } else {
                StateMachine.Instance.SetActiveState(GameStateType.GT_LOGIN, GameStateType.GT_BOOT, new LoginStateParam());
            }
        }
    }
}
