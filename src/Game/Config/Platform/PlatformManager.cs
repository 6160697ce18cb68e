/*
 * Singleton that owns the game's SDK objects. It lazily builds the channel platform chosen by
 * PlatformConfig.SdkType. It also creates separate GameObjects under the game's main object for
 * the native callback receiver, the Adjust tracker, the push bridge and the rewarded-video
 * component. Each init method wraps its setup in a try/catch that logs only the exception message,
 * so a failed setup leaves its field null or partly set instead of stopping startup. Init must run
 * before GetPhoneInfo, which calls through PlatformSdkResponse, and the Adjust event methods rely
 * on InitAdjust having started the SDK.
 */
using System;
using System.Diagnostics;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Load;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Config.Platform.Jpush;
using Debug = UnityEngine.Debug;
using Assets.Scripts.Game.Constant;

namespace Assets.Scripts.Game.Config.Platform
{
    /// <summary>
    /// 平台升级SDK
    /// </summary>
    public class PlatformManager : BaseManager
    {
        public PlatformManager()
        {

        }

        /// <summary>
        /// Records that the Android start result arrived while no platform existed. It is copied
        /// into IsInitialized only when CurPlatform first builds a platform, so later changes do
        /// not reach a platform that already exists.
        /// </summary>
        public bool GetInitializedMessage = false;

        /// <summary>
        /// 平台单例
        /// </summary>
        public static PlatformManager Instance
        {
            get
            {
                return SingletonProvider<PlatformManager>.Instance;
            }
        }

        /// <summary>
        /// 当前平台
        /// </summary>
        BasePlatform curPlatform;

        /// <summary>
        /// 平台回调监听
        /// </summary>
        public SdkResponse PlatformSdkResponse;

        /// <summary>
        /// 获取当前平台 类
        /// </summary>
        public BasePlatform CurPlatform
        {
            get
            {
                // Creation is lazy and retried. When SdkType matches no case (such as None),
                // curPlatform stays null and every later read runs the switch again.
                if (curPlatform == null)
                {
                    switch (PlatformConfig.SdkType)
                    {                        
                        case PlatformConfig.SDKs.dev:
                            curPlatform = new DevPlatform();
                            break;
                        case PlatformConfig.SDKs.fb:
                            curPlatform = new HwPlatform();
                            break;                    
						case PlatformConfig.SDKs.ioshw:
						    curPlatform = new IosHwPlarform();
						    break;
                    }
                    if (curPlatform != null)
                    {
                        // IsInitialized is assigned after Init, so any value the platform's Init
                        // gives it is replaced by GetInitializedMessage.
                        curPlatform.Init();                        
                        curPlatform.IsInitialized = GetInitializedMessage;
                        Debug.Log("platform init " + PlatformConfig.SdkType);
                    }
                    else
                    {
                        Debug.Log("platform not founded");
                    }
                }
                return curPlatform;
            }
        }

        public override void Init()
        {
            try
            {
                var _main = GameWorld.Instance.MainObj.transform;

                var _obj = new UnityEngine.GameObject("SdkResponse");

                // The component's Init looks up the Java handles. On desktop it leaves them null,
                // and its call helpers then return defaults.
                PlatformSdkResponse = _obj.AddComponent<SdkResponse>();
                PlatformSdkResponse.Init();
                _obj.transform.parent = _main.transform;
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    GameLogger.Log(e.Message);
                }
            }
        }

        public com.adjust.sdk.Adjust adjust;

        public void InitAdjust()
        {
            try
            {
                var _main = GameWorld.Instance.MainObj.transform;

                var _obj = new UnityEngine.GameObject("Adjust");

                adjust = _obj.AddComponent<com.adjust.sdk.Adjust>();
                adjust.transform.parent = _main.transform;

                // Debug builds report to the sandbox environment and release builds to production,
                // which keeps test traffic apart from live data.
                var environment = AppManager.Instance.AppSetting.IsDebug
                    ? com.adjust.sdk.AdjustEnvironment.Sandbox
                    : com.adjust.sdk.AdjustEnvironment.Production;

                GameLogger.Log("===adjust environment==="+environment);

                var config = new com.adjust.sdk.AdjustConfig(
                    "YOUR_ADJUST_APP_TOKEN",
                    environment);
                config.setLogLevel(com.adjust.sdk.AdjustLogLevel.Verbose);
                config.setSendInBackground(false);
                config.setLaunchDeferredDeeplink(true);

                com.adjust.sdk.Adjust.start(config);
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    GameLogger.Log(e.Message);
                }
            }
        }

        public void SendAdjustEvent(string token)
        {
            GameLogger.Log("adjust: "+token);
            var adjustEvent = new com.adjust.sdk.AdjustEvent(token);
            com.adjust.sdk.Adjust.trackEvent(adjustEvent);
        }

        public void SendAdjustRechargeEvent(string token,float money,string transformId)
        {
            GameLogger.Log("adjust: " + token+"money:"+money);
            var adjustEvent = new com.adjust.sdk.AdjustEvent(token);
            // Revenue is always recorded with the currency code "USD", so money must already be in
            // that currency. The transaction id goes with the same event.
            adjustEvent.setRevenue(money,"USD");
            adjustEvent.setTransactionId(transformId);
            com.adjust.sdk.Adjust.trackEvent(adjustEvent);

        }

        public Jpush.JpushResponse JpushResponse;

        public void InitJpush()
        {
            try
            {
                GameLogger.Log("JPushSDKResponse   init ");
                var _main = GameWorld.Instance.MainObj.transform;

                var _obj = new UnityEngine.GameObject("JPushSDKResponse");

                JpushResponse = _obj.AddComponent<JpushResponse>();
                // Parenting happens before JpushResponse.Init, so if Init throws and the exception
                // is caught below, the component is still attached with its field assigned.
                _obj.transform.parent = _main.transform;
                JpushResponse.Init();             
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    GameLogger.Log(e.Message);
                }
            }
        }

        public IronSource iconSource;

        public void initIconSouce()
        {
            try
            {
                GameLogger.Log("iconSource   init ");
                var _main = GameWorld.Instance.MainObj.transform;

                var _obj = new UnityEngine.GameObject("SupersonicEvents");
               
                iconSource = _obj.AddComponent<IronSource>();

                _obj.AddComponent<SupersonicEvents>();
                _obj.transform.parent = _main.transform;

                // Passes whatever roleId the player model holds at this moment, so this should run
                // after that value is known.
                iconSource.Init(Game.Message.ModelLocator.PlayerModelLocator.Instance.roleId);
                
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    GameLogger.Log(e.Message);
                }
            }
        }

        public void ShowVedio() {
            // Does nothing if initIconSouce was never called or failed before iconSource was
            // assigned.
            if (iconSource != null) {
                iconSource.ShowRewardedVideo ();
            }
        }

        public void GetPhoneInfo()
        {
            // On desktop, SdkResponse has no Java context, so each of these three calls returns an
            // empty string.
            string networkType=Instance.PlatformSdkResponse.CallForReturn("APIGetNetworkType");

            string telNum=Instance.PlatformSdkResponse.CallForReturn("APIGetTelNumber");

            string telType = Instance.PlatformSdkResponse.CallForReturn("APIGetTelType");

            Debug.Log(string.Format("{0}-{1}-{2}",networkType,telNum,telType));
        }

        public void StartReport()
        {
            // The script name is appended directly, so the configured domain must end with a
            // slash.
            string platformDoain = AppManager.Instance.ServiceSetting.GetValueFromAppOrGlobal("platformDomain");
            string url = platformDoain + "client.starts.php?";
            url += string.Format("f={0}", AppManager.Instance.RemoteVersion.AppVersion.appFvalue);
            // Free-text device values go through EscapeURL; the udid, versions and game id are
            // inserted as they are.
            url += string.Format("&device={0}", UnityEngine.WWW.EscapeURL(AppManager.Instance.DeviceModel));
            url += string.Format("&devicetype={0}", UnityEngine.WWW.EscapeURL(AppManager.Instance.DeviceModel));
            url += string.Format("&deviceversion={0}", UnityEngine.WWW.EscapeURL(UnityEngine.SystemInfo.operatingSystem));
            url += string.Format("&deviceudid={0}", AppManager.Instance.DeviceID);
            url += string.Format("&appversion={0}", AppManager.Instance.RemoteVersion.AppVersion.appVersion);
            url += string.Format("&ip={0}", "127.0.0.1");
            url += string.Format("&gameid={0}", AppManager.Instance.RemoteVersion.AppVersion.gameId);
            Debug.Log(url);

            // The callback only logs the event type and path; the response data is never read.
            System.Action<string, LoaderEvent, object> callback = (resPath, eventType, data) =>
            {
                    Debug.Log("eventType:" + eventType+ " resPath:"+resPath);
            };

            ResourceManager.Instance.LoadWebUrl (url, FileType.res_text, callback, false, true);
        }
    }
}
