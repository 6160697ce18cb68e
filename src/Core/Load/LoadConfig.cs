/*
 * Keeps loading settings in static members shared by all callers: a download count limit, a
 * timeout, a flag for downloading everything again, three location strings and the current load
 * mode. ResInfo pairs a resource name with an integer hash and a size.
 */
namespace Assets.Scripts.Core.Load
{
    public class ResInfo
    {
        public string Name;
        public int Size;
        public int Md5;

        /// <summary>
        /// Arguments come as name, md5, size, not in the field order Name, Size, Md5.
        /// </summary>
        public ResInfo(string name, int md5, int size)
        {
            this.Name = name;
            this.Md5 = md5;
            this.Size = size;
        }
    }

    public class LoadConfig
    {
        public enum LoadType
        {
            Normal,
            Md5,
        }

        #region 网络参数

        /// <summary>
        /// 最大同时进行的下载数
        /// </summary>		  
        public const int MAX_WWW_COUNT = 4;

        /// <summary>
        /// 资源加载超时时间
        /// </summary>		  
        public const float DEADTH_LINK_TIME = 180;

        /// <summary>
        /// 是否重新下载所有资源
        /// </summary>
        public static bool NeedDownLoadAllRes
        {
            get;
            set;
        }

        /// <summary>
        /// 包里资源路径
        /// </summary>
        public static string InAppUrl
        {
            get;
            set;
        }

        /// <summary>
        /// cdn远程资源路径
        /// </summary>
        public static string RemoteUrl
        {
            get;
            set;
        }

        /// <summary>
        /// 已下载资源路径
        /// </summary>
        public static string CacheUrl
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Starts as Normal and, being static, stays at whatever value was last assigned.
        /// </summary>
        public static LoadType CurLoadType = LoadType.Normal;
    }
}
