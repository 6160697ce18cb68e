/*
 * Holds four on/off settings (sound, sound effects, vibration, push) stored in PlayerPrefs as the
 * strings "true" and "false". The first read of any of the four properties runs Init, which loads
 * all four together. Push defaults to "true". Sound, effects and vibration default to "true",
 * except "false" when AppManager reports the lowest phone. Setters write the field and PlayerPrefs
 * at once but do not set isInit, so a later first read still runs Init and reloads every value
 * from PlayerPrefs, which by then holds the written one. SetSoundState also sends a change
 * notification. SetPushState and CheckPush pass the push choice on to the JPush responder when one
 * is present.
 */
using UnityEngine;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Constant;
namespace Assets.Scripts.Game.Manager
{
    /// <summary>
    /// 设置管理器
    /// </summary>
    public class SettingManager
    {
        /// <summary>
        /// These strings are the PlayerPrefs keys. Changing one loses saved choices, which fall
        /// back to the defaults in Init. OpenSoundKey is also part of the sound notification name.
        /// </summary>
        public const string OpenSoundKey = "NewOpenSound_1";
        public const string OpenSoundEffectKey = "NewOpenSoundEffect_1";
        public const string OpenVibrationKey = "NewOpeVibration_1";
        public const string OpenPushKey = "NewOpenPush_1";

        private static SettingManager instance;
        private bool isInit;
        private bool openVibration;
        private bool openSound;
        private bool openSoundEffect;
        private bool openPush;

        public SettingManager() { }

        public static SettingManager Singleton
        {
            get
            {
                return instance ?? (instance = new SettingManager());
            }
        }

        public void Reset()
        {
            instance = null;
        }

        /// <summary>
        /// 是否开启震动
        /// </summary>
        public bool OpenVibration
        {
            get
            {
                if (!isInit)
                {
                    Init();
                }
				return openVibration;
            }
            set
            {
                openVibration = value;
                PlayerPrefs.SetString(OpenVibrationKey, value ? "true" : "false");
            }
        }
        /// <summary>
        /// 是否开启声音
        /// </summary>
        public bool OpenSound
        {
            get
            {
                if (!isInit)
                {
                    Init();
                }
				return openSound;
            }
            set
            {
                openSound = value;
                PlayerPrefs.SetString(OpenSoundKey, value ? "true" : "false");
            }
        }
        /// <summary>
        /// 是否开启音效
        /// </summary>
        public bool OpenSoundEffect
        {
            get
            {
                if (!isInit)
                {
                    Init();
                }
				return openSoundEffect;
            }
            set
            {
                openSoundEffect = value;
                PlayerPrefs.SetString(OpenSoundEffectKey, value ? "true" : "false");
            }
        }
        /// <summary>
        /// 是否开启推送
        /// </summary>
        public bool OpenPush
        {
            get
            {
                if (!isInit)
                {
                    Init();
                }
				return openPush;
            }
            set
            {
                openPush = value;
                PlayerPrefs.SetString(OpenPushKey, value ? "true" : "false");
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            // Set before loading, so Init runs once per instance. After Reset, the new instance
            // loads again.
            isInit = true;
            InitVal(OpenSoundKey, out openSound, !AppManager.Instance.IsLowestPhone()? "true" : "false");
            InitVal(OpenSoundEffectKey, out openSoundEffect, !AppManager.Instance.IsLowestPhone() ? "true" : "false");
            InitVal(OpenVibrationKey, out openVibration, !AppManager.Instance.IsLowestPhone() ? "true" : "false");
            InitVal(OpenPushKey, out openPush, "true");
        }

        /// <summary>
        /// Inits the value.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="varible">Varible.</param>
        /// <param name="defaultValue">Default value.</param>
        void InitVal(string key, out bool varible, string defaultValue = "false")
        {
            string state = PlayerPrefs.GetString(key, defaultValue);
            // Only the exact string "true" reads as on; anything else, such as "True", reads as
            // off.
            varible = state == "true";
        }

        /// <summary>
        /// Ses the sound state.
        /// </summary>
        /// <param name="state">是否开启声音</param>
        public void SetSoundState(bool state)
        {
            SettingManager.Singleton.OpenSound = state;
            // The notification name is SETTING_CHANGED with OpenSoundKey appended, so listeners
            // must use that combined name. Only sound sends a notification; the other setters do
            // not.
            NotificationManager.Instance.Notify(NotificationType.SETTING_CHANGED + OpenSoundKey, state);
        }

        /// <summary>
        /// Sets the push state.
        /// </summary>
        /// <param name="state">是否开启推送</param>
        public void SetPushState(bool state)
        {
            // Writes through Singleton rather than this, so the value reaches whichever instance
            // Singleton currently holds.
            SettingManager.Singleton.OpenPush = state;
			// The responder is tested as a bool. When the test fails, the choice is still saved
			// but JPush is left as it was.
			if (PlatformManager.Instance.JpushResponse)
			{
				if (SettingManager.Singleton.OpenPush)
				{
					PlatformManager.Instance.JpushResponse.resumeJPush();
				}
				else 
				{
					PlatformManager.Instance.JpushResponse.stopJPush();
				}
			}
        }

		/// <summary>
		/// Starts JPush and then applies the saved choice, so with push turned off it is stopped
		/// right after starting.
		/// </summary>
		public void CheckPush()
		{
			if (PlatformManager.Instance.JpushResponse)
			{
				PlatformManager.Instance.JpushResponse.StartJpush();
				if (SettingManager.Singleton.OpenPush)
				{
					PlatformManager.Instance.JpushResponse.resumeJPush();
				}
				else 
				{
					PlatformManager.Instance.JpushResponse.stopJPush();
				}
			}
		}
    }
}
