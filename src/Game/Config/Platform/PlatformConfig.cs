/*
 * Static settings that select and describe the SDK channel. SdkType decides which platform class
 * PlatformManager.CurPlatform builds, and sdkTypeString is put into the push tags. The string
 * fields hold the message keys carried by native callbacks.
 */
using System;

namespace Assets.Scripts.Game.Config.Platform
{
    public class PlatformConfig
    {
        public static String sdkTypeString = String.Empty;

        /// <summary>
        /// Left unset, it is None; no case in CurPlatform matches None, so no platform is created
        /// and CurPlatform returns null.
        /// </summary>
        public static SDKs SdkType;

        public static String BundleId = "com.bs2.dev";

        public enum SDKs
        {
            None,
            fb,
			ioshw,
            /// <summary>
            /// 不通过任何渠道
            /// </summary>
            dev,
        }
        //IOS 消息 通过PlatformManager 传递给 SDK
		public static String IOS_MSG_STARTSRESULT = "initGameStart";
        public static String IOS_MSG_LOGINRESULT = "login";
        public static String IOS_MSG_LOGOUTRESULT = "logout";
        public static String IOS_MSG_ADDROLERESULT = "addRole";
        public static String IOS_MSG_IOSPAYRESULT = "iosPay";
        public static String IOS_MSG_PAYRESULT = "Pay";
        public static String IOS_MSG_CLOSELOGIN = "CloseLogin";
        public static String IOS_MSG_CLOSEPAY = "ClosePay";


        /// <summary>
        /// SdkResponse.Message compares incoming keys with ANDROID_MSG_STARTSRESULT to record that
        /// initialization happened before any platform existed.
        /// </summary>
        public static String ANDROID_MSG_STARTSRESULT = "startsResult";
        public static String ANDROID_MSG_LOGINRESULT = "loginResult";
        public static String ANDROID_MSG_LOGOUTRESULT = "logoutResult";
        public static String ANDROID_MSG_SWITCHRESULT = "switchResult";
        public static String ANDROID_MSG_ADDROLERESULT = "addroleResult";
        public static String ANDROID_MSG_IOSPAYRESULT = "iospayResult";
        public static String ANDROID_MSG_BILLINGRESULT = "billingResult";
        public static String ANDROID_MSG_QUITRESUELT = "quitResult";
        public static String ANDROID_MSG_PLATFORMBILLINGRESULT = "platformBillingResult";

    }
}
