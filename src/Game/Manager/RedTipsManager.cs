using System.Collections.Generic;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using UnityEngine;

namespace Assets.Scripts.Game.Manager
{
    /// <summary>
    /// The red badges. Server badges (type 1 build, 2 map, 3 free energy, 4 invite friends,
    /// 5 messages, 6 settings, 7 login bonus, 8 invite reward, 9 lucky wheel, 10 fire king,
    /// 11 recharge rebate, 12 limit shop, 13 daily task, 14 notice, 15 puzzle) come from
    /// RedTipsModelLocator; the local badges light once a day on the activity items (10, 11, 12, 13,
    /// 15) and the friend menu (4) until the player opens them that day.
    /// </summary>
    public class RedTipsManager
    {
        /// <summary>
        /// Badge types named by the windows.
        /// </summary>
        public static class TipsType
        {
            /// <summary>
            /// The fire king activity.
            /// </summary>
            public const int ACTIVITY_SVEN = 10;
        }

        private const int FriendType = 4;

        private static readonly int[] ActivityLocalTypes = { 10, 11, 12, 13, 15 };

        private static RedTipsManager instance;

        private readonly Dictionary<int, int> dicLocalRedTips = new Dictionary<int, int>();

        public static RedTipsManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new RedTipsManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// The local badge counts by type, as last worked out: 1 while the item was not opened
        /// today, 0 once it was.
        /// </summary>
        public Dictionary<int, int> DicLocalRedTips
        {
            get { return dicLocalRedTips; }
        }

        /// <summary>
        /// Asks the server for the current count of one badge type (answered by SCUpdateRedTips).
        /// </summary>
        public void SendRedTipsMessage(int type)
        {
            var msg = new CSSingleRedTips();
            msg.type = type;
            NetManager.SendMessage(msg);
        }

        /// <summary>
        /// The server's badge of this type; null when the server sent none.
        /// </summary>
        public MRedTipsInfo GetMRedTipsInfoByType(int type)
        {
            List<MRedTipsInfo> infos = RedTipsModelLocator.Instance.mRedTipInfos;
            if (infos == null)
            {
                return null;
            }
            return infos.Find(info => info.type == type);
        }

        /// <summary>
        /// Sets the stored count of a server badge (e.g. 0 once read).
        /// </summary>
        public void SetRedTipTimes(int type, int times)
        {
            MRedTipsInfo info = GetMRedTipsInfoByType(type);
            if (info != null)
            {
                info.times = times;
            }
        }

        /// <summary>
        /// Works out the local badges of the activity items (10, 11, 12, 13, 15).
        /// </summary>
        public void InitLocalRedTipsDic()
        {
            foreach (int type in ActivityLocalTypes)
            {
                dicLocalRedTips[type] = IsClickedToday(type) ? 0 : 1;
            }
        }

        /// <summary>
        /// Works out the local badge of the friend menu item (4).
        /// </summary>
        public void InitFaceMenuLocalRed()
        {
            dicLocalRedTips[FriendType] = IsClickedToday(FriendType) ? 0 : 1;
        }

        /// <summary>
        /// The player opened this item: its local badge stays off for the rest of the day.
        /// </summary>
        public void SetFirstLocalActivityRedClicked(int type)
        {
            PlayerPrefs.SetString(ClickKey(type), Today());
            dicLocalRedTips[type] = 0;
        }

        /// <summary>
        /// True when a menu item (types 1 to 6) has a server badge.
        /// </summary>
        public bool IsMenuHaveRed()
        {
            return HasServerRed(1, 6);
        }

        /// <summary>
        /// True when the friend menu item's local badge is lit; Facebook players (platform type 3)
        /// use the server count instead.
        /// </summary>
        public bool IsMenuLocalRed()
        {
            if (PlatformManager.Instance.CurPlatform != null && PlatformManager.Instance.CurPlatform.GetPlatformType() == LoginSDKType.Facebook)
            {
                return false;
            }
            InitFaceMenuLocalRed();
            return dicLocalRedTips[FriendType] > 0;
        }

        /// <summary>
        /// True when an activity item (types 7 and up) has a server badge; the limit shop (12) only
        /// has a local one.
        /// </summary>
        public bool IsActivityHaveRed()
        {
            List<MRedTipsInfo> infos = RedTipsModelLocator.Instance.mRedTipInfos;
            if (infos == null)
            {
                return false;
            }
            return infos.Exists(info => info.type >= 7 && info.type != 12 && info.times > 0);
        }

        private bool HasServerRed(int fromType, int toType)
        {
            List<MRedTipsInfo> infos = RedTipsModelLocator.Instance.mRedTipInfos;
            if (infos == null)
            {
                return false;
            }
            return infos.Exists(info => info.type >= fromType && info.type <= toType && info.times > 0);
        }

        private bool IsClickedToday(int type)
        {
            return PlayerPrefs.GetString(ClickKey(type), string.Empty) == Today();
        }

        /// <summary>
        /// The day the player last opened this item is kept per player.
        /// </summary>
        private static string ClickKey(int type)
        {
            return "red_tip_clicked_" + PlayerModelLocator.Instance.roleId + "_" + type;
        }

        private static string Today()
        {
            return TimeUtils.GET_Y_M_D_NEW(TimeUtils.GetServerTimeStampNow);
        }
    }
}
