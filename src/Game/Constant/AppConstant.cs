/*
 * Shared enums for OS, device, locale and graphics-setting choices, plus a static OS field that
 * starts as WIN32.
 */
using UnityEngine;

namespace Assets.Scripts.Game.Constant
{
    public class AppConstant
    {
        public enum OSTYPE
        {
            NONE,
            WIN32,
            MAC,
            ANDROID,
            IOS,
            WP
        }


        /// <summary>
        /// This is a mutable static field, not a constant, so it reads WIN32 until code assigns
        /// another value.
        /// </summary>
        public static OSTYPE OS = OSTYPE.WIN32;

        public enum DeviceType
        {
            /// <summary>
            /// The explicit values start at 1, so default(DeviceType) is 0 and matches no member.
            /// </summary>
            PC = 1,
            ANDROID = 2,
            IOS = 3
        }

        public class LocaleInfo
        {
            public enum Language
            {
                None,
                zh_CN, //中文简体
                zh_TW, //中文繁体
                en_US, // 英文
                ko_KR, // 韩文
                ja_JP, // 日文
				vi_VN // 越南文
            }

            public enum Locale
            {
                None,
                CN, //中国
                TW, //中国台湾
                US, //美国
                KR, //韩国
                JP, //日本
				VN // 越南
            }
        }

        public enum SettingLevelEnum
        {
            /// <summary>
            /// AUTO is the first member, with value 0, so it is the default for this enum.
            /// </summary>
            AUTO, //自动选择最合适设置
            LOW,
            MEDIUM,
            HIGH,
            ULTRA,
            SUPER
        }
    }
}
