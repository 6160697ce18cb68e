using UnityEngine;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;

namespace Assets.Scripts.Game.Config.Platform.Jpush
{
    /// <summary>
    /// Unity component that bridges to the JPush Java plugin; the native side reports back by
    /// sending strings to Message on this object.
    /// </summary>
    public class JpushResponse: MonoBehaviour
    {
        AndroidJavaObject _plugin;

        string registrationId;

        public void Init()
        {
            // Push stays off unless the remote version config exists and enables it; every later
            // call assumes _plugin was set here.
            bool openPush = AppManager.Instance.RemoteVersion != null && AppManager.Instance.RemoteVersion.AppVersion.openPush;
            GameLogger.Log("openPush = " + openPush);
            if (!openPush)
            {
                return;
            }
            // Desktop has no Java plugin, so _plugin stays null; the push switches at login
            // (resume/stop) then do nothing.
            if (SystemInfo.deviceType == DeviceType.Desktop)
                return;

            using (AndroidJavaClass javaClass = new AndroidJavaClass("com.hw.and.bp.JPushBridge"))
            {
                _plugin = javaClass.CallStatic<AndroidJavaObject>("getInstance");
            }
            GameLogger.Log("jpush  begin");

            // The plugin is initialised before the debug flag, tags and push window are set, so
            // those calls reach a started plugin.
            initJPush ();
          
            setDebug (true);
            
            // This id may still be empty right after init; Message replaces it when the
            // RegistrationIdResult callback arrives.
            registrationId = getRegistrationId ();
           
            // The tag string joins the SDK type and login type with a comma, e.g. "fb,loginType2";
            // reading CurPlatform here may create and initialise the platform.
            setTags (PlatformConfig.sdkTypeString + ",loginType" + PlatformManager.Instance.CurPlatform.loginType);
          
            // Arguments go unchanged to the plugin's setPushTime, whose meaning the plugin
            // defines.
            setPushTime ("0-6", 8, 23);
        }

        /// <summary>
        /// 开始推送 在客户端 真正登录之后
        /// </summary>
        public void StartJpush()
        {
            GameLogger.Log("StartJpush registrationId "+registrationId);

            // Only an empty string is skipped; a null id still gets reported with a null device
            // tag.
            if (registrationId == string.Empty)
                return;

            CSReportDevice req = new CSReportDevice ();
            // Concatenating with an empty string turns the device type into its text form.
            req.deviceOSVersion = AppManager.Instance.DeviceType+string.Empty;
            req.deviceUUID = AppManager.Instance.DeviceID;
            req.deviceTag = registrationId;
            NetManager.SendMessage (req);
        }

        /// <summary>
        /// Native callbacks arrive as "key!value"; a string without '!' makes strArray[1] throw
        /// IndexOutOfRangeException.
        /// </summary>
        public void Message(string str)
        {
            GameLogger.Log("jpush  return :" + str);
            string[] strArray = str.Split('!');
            string key = strArray[0];
            string value = strArray[1];
            if (key == "RegistrationIdResult")
            {
                // A later registration id overwrites the one read during Init, so StartJpush sends
                // the latest known value.
                registrationId = value;
                GameLogger.Log ("RegistrationIdResult" + registrationId);
            }
            else if (key == "OnReceivedMessage")
            {

            }
            else if (key == "OnReceivedNotification")
            {
            }
        }

        public void setDebug(bool debug)
        {
            _plugin.Call("setDebug", debug);
        }

        public void initJPush()
        {
            GameLogger.Log("unity---initJPush");
            _plugin.Call("initJPush");
        }

        public void stopJPush()
        {
            GameLogger.Log("unity---stopJPush");
            _plugin?.Call("stopJPush");
        }

        public void resumeJPush()
        {
            GameLogger.Log("unity---resumeJPush");
            _plugin?.Call("resumeJPush");
        }

        public string getRegistrationId()
        {
            string id = _plugin.Call<string>("getRegistrationId");
            GameLogger.Log("unity---getRegistrationId" + id);
            return id;
        }

        public void setTags(string tags)
        {
            GameLogger.Log("unity---setTags "+tags);
            _plugin.Call("setTags", tags);
        }

        public void setAlias(string alias)
        {
            GameLogger.Log("unity---setAlias");
            _plugin.Call("setAlias", alias);
        }

        public void setPushTime(string days, int start_time, int end_time)
        {
            GameLogger.Log("unity---setPushTime");
            _plugin.Call("setPushTime", days, start_time, end_time);
        }

        public void setSilenceTime(int startHour, int startMinute, int endHour, int endMinute)
        {
            GameLogger.Log("unity---setSilenceTime");
            _plugin.Call("setSilenceTime", startHour, startMinute, endHour, endMinute);
        }

        public void setLatestNotificationNumber(int num)
        {
            GameLogger.Log("unity---setLatestNotificationNumber");
            _plugin.Call("setLatestNotificationNumber", num);
        }

        public void addLocalNotification(int builderId, string content, string title, int notiId, int broadcastTime, string extrasStr)
        {
            GameLogger.Log("unity---addLocalNotification");
            _plugin.Call("addLocalNotification", builderId, content, title, notiId, broadcastTime, extrasStr);
        }

        public void removeLocalNotification(int notiId)
        {
            GameLogger.Log("unity---removeLocalNotification");
            _plugin.Call("removeLocalNotification", notiId);
        }

        /// <summary>
        /// The func argument is not passed to the plugin.
        /// </summary>
        public void clearLocalNotifications(string func)
        {
            GameLogger.Log("unity---clearLocalNotifications");
            _plugin.Call("clearLocalNotifications");
        }

        public void clearAllNotifications()
        {
            GameLogger.Log("unity---clearAllNotifications");
            _plugin.Call("clearAllNotifications");
        }

        public void clearNotificationById(int notiId)
        {
            GameLogger.Log("unity---clearNotificationById");
            _plugin.Call("clearNotificationById", notiId);
        }

        public void isQuit()
        {
            GameLogger.Log("unity---isQuit");
            _plugin.Call("isQuit");
        }
    }

}
