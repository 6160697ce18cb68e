/*
 * Builds resource paths and server URLs by joining strings. Constants give fixed config paths, the
 * properties read the current settings from AppManager on every access, and the static methods
 * append an id or name to a fixed folder prefix. Nothing here checks that the resulting resource
 * exists.
 */
using System;
using Assets.Scripts.Core.Manager;

namespace Assets.Scripts.Game.Config
{
    public class ResourcePath
    {
		public const String APPCONFIGPATH = "Configs/AppConfig";
		public const String SERVICECONFIGNAME = "ios_service";
        public const String SERVICEPATH = "Configs/ios_service";

        public static String ServiceUrl
        {
            // Example: a ServicePath of "cfg" gives "cfg/ios_service.xml".
            get {
                return 
                    AppManager.Instance.AppSetting.ServicePath + "/"+SERVICECONFIGNAME+".xml";
            }
        }

        public static string ServerUrl
        {
            get
            {
                // Uses whichever server is selected at the moment of the read, so the URL follows
                // a server switch.
                return AppManager.Instance.GameServerSetting.selectServer.url + "/request";
            }
        }
        /// <summary>
        /// 获取星球建筑图片
        /// </summary>
        public static string GetPlanetBuildingIamge(string planetNum, string name)
        {
            return "Icon/planets/" + planetNum + "/" + name;
        }
        /// <summary>
        /// 获取星球的主地块图片
        /// </summary>
        public static string GetPlanetMainLandIamge(string planetNum)
        {
            return "Icon/planets/" + planetNum + "/main_zone";
        }
        /// <summary>
        /// 获取国旗的图片 COUNTRY_FLAG_ID 0代表没有国籍  目前是读取1
        /// </summary>
        public static string GetFlagImage(string flag)
        {
            // flag must parse as an int. "0" or "-2" map to "Icon/planets/flags/flag_1", while "5"
            // gives "Icon/planets/flags/flag_5".
            if (int.Parse(flag) <= 0)
            {
                flag = "1";
            }
            return "Icon/planets/flags/flag_" + flag;
        }

        public static string GetDesDesDroyImage()
        {
            return "Icon/planets/burn_scar";
        }

        public static string GetPlanetThumbsIamge(string planetNum)
        {
            return "Icon/planets/thumbs/" + planetNum;
        }

       
        /// <summary>
        /// 获取聊天面板  头像
        /// </summary>
        public static string GetCharHeadIcon(string iconId)
        {
            string iconRealID = iconId.ToString();
            // iconId must be numeric; the id is zero-padded to three digits. "7" gives
            // "Icon/Head/007", "42" gives "Icon/Head/042", and "0" or anything below gives "001".
            // Values of 100 or more are used unchanged.
            int iconNum = int.Parse(iconId);
            if (iconNum <= 0)
            {
                iconRealID = "001";
            }
            else if (iconNum < 10)
            {
                iconRealID = "00" + iconId.ToString();
            }
            else if (iconNum < 100)
            {
                iconRealID = "0" + iconId.ToString();
            }
            return "Icon/Head/" + iconRealID;
        }

        public static string GetPieceItemIcon(string iconId)
        {
            return "Icon/puzzle/pt_" + iconId;
        }

        public static string GetItemIcon(string iconId)
        {
            return "Icon/Item/" + iconId;
        }
        public static string GetHomeBg(string name)
        {
            return "Images/map/" + name;
        }

        /// <summary>
        /// Example: id 3 gives "Icon/StarItems/star_3".
        /// </summary>
        public static string GetStarBoxIcon(int id)
        {
            return "Icon/StarItems/star_" + id;
        }

		public static string GetShopIamgeBg(int type){
			return "Images/newBg/pic_"+type;
		}

        #region 对外
        public static string BUILDIN_CONFIG_PATH
        {
            get
            {
                return "Data/Configs/";
            }
        }

        public static string PRE_LANG_PATH
        {
            get
            {
                return "Pre/preLoading";
            }
        }

        public static string GetTemplatePath(string dir)
        {
            return "Data/Templates/" + dir;
        }
        #endregion
    }
}
