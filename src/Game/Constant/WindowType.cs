/*
 * Integer window ids grouped by range. Login windows take 1001 to 1009 and puzzle windows 4001 to
 * 4007. Most features in between get their own hundred block, such as 14xx for planets and 30xx
 * for pets. Within a block the ids usually count up from xx01. The class holds only constants, and
 * no two share a value.
 */
namespace Assets.Scripts.Game.Constant
{
    public class WindowType
    {
        #region Login

        /// <summary>
        /// The login group runs without gaps from 1001 to 1009.
        /// </summary>
        public const int WINDOW_LOGIN = 1001;

        public const int WINDOW_CREATE_ACCOUNT = 1002;

        public const int WINDOW_CREATE_ROLE = 1003;

        public const int WINDOW_SERVERS = 1004;

        public const int WINDOW_OPEN_ANIM = 1005;

        public const int WINDOW_MAINTAIN_NOTICE = 1006;

        public const int WINDOW_ACCOUT = 1007;

        public const int WINDOW_BIND_SUCCESS = 1008;

        public const int WINDOW_QUICK_COMMIT = 1009;

        #endregion

        #region 1-10

        /// <summary>
        /// 系统
        /// </summary> 
        public const int WINDOW_SYSTEMSETTING = 1101;

        //建筑窗口
        public const int WINDOW_BUILDING = 1201;
        /// <summary>
        /// 1202 sits in the building block 12xx beside the building window, not in a block of its
        /// own.
        /// </summary>
        public const int WINDOW_CONNECTFACEBOOK = 1202;

        public const int WINDOW_COLLECTSTAR = 1203;

        public const int WINDOW_CLEARANCE = 1204;
        public const int WINDOW_BUILDTARGET = 1205;

        /// <summary>
        /// 我的信息
        /// </summary> 
        public const int WINDOW_PLAYERINFO = 1301;

        /// <summary>
        /// The planet, miner purchase and star box windows share block 14xx.
        /// </summary>
        public const int WINDOW_PLANETS = 1401;
        public const int WINDOW_BUYMINER = 1402;


        public const int WINDOW_STARBOX = 1403;

        /// <summary>
        /// Settings and its sub-windows fill 1501 to 1506.
        /// </summary>
        public const int WINDOW_SETTING = 1501; //设置

        public const int WINDOW_PROBLEM = 1502; //常见问题

        public const int WINDOW_FEEDBACK = 1503; //意见反馈

        public const int WINDOW_EXCHANGE = 1504; //兑换中心

        public const int WINDOW_COPYRIGHT = 1505; //版权信息

        public const int WINDOW_SET_PUSH = 1506; //设置推送

        /// <summary>
        /// 信箱
        /// </summary> 
        public const int WINDOW_MESSAGE = 1701;

        /// <summary>
        /// 排行榜
        /// </summary> 
        public const int WINDOW_RANK = 1801;

        /// <summary>
        /// 黑榜
        /// </summary> 
        public const int WINDOW_BADRANK = 1901;

        /// <summary>
        /// 通缉
        /// </summary> 
        public const int WINDOW_REQUEST_WANTED = 1902;
        /// <summary>
        /// These follow the wanted request at 1902 and continue the 19xx block of the bad rank
        /// window.
        /// </summary>
        public const int WINDOW_WANTED_NEED_FB = 1903;
        public const int WINDOW_WANTED_INTRODUCE = 1904;
        public const int WINDOW_RANK_UP = 1905;

        /// <summary>
        /// 商店
        /// </summary>
        public const int WINDOW_SHOP = 2001;
        /// <summary>
        /// No shop constant takes 2003; the block jumps from 2002 to 2004.
        /// </summary>
        public const int WINDOW_GETMONTHCARD = 2002;
        public const int WINDOW_JUSTCANBUYONCE = 2004;
        public const int WINDOW_LOVEORPETSNACKSSHORT = 2005;
        public const int WINDOW_UISHOPITEMDETAILTIPS = 2006;
        public const int WINDOW_LACK = 2007;


        /// <summary>
        /// Blocks 21xx and 22xx hold reward and energy windows.
        /// </summary>
        public const int WINDOW_REQUEST_REWARD = 2101;

        public const int WINDOW_REQUEST_COMPLETE = 2102;

        public const int WINDOW_FREE_ENERGY = 2103;

        public const int WINDOW_RECALL_FRIEND = 2104;
        public const int WINDOW_ENERGY_REWARD = 2105;
        public const int WINDOW_LOGIN_REWARD = 2201;

        public const int WINDOW_TASK = 2301;

        public const int WINDOW_REQUEST_ACTIVITY = 2401;
        public const int WINDOW_LIMIT_SHOP = 2501;
        /// <summary>
        /// Several features pair a main window at xx01 with a rule window at xx02, as 2601/2602,
        /// 2701/2702 and 2901/2902 do.
        /// </summary>
        public const int WINDOW_LUCK_WHEEL = 2601;
        public const int WINDOW_LUCK_WHEEL_RULE = 2602;
        public const int WINDOW_FIRE_KING = 2701;
        public const int WINDOW_FIRE_KING_RULE = 2702;
        public const int WINDOW_VIP = 2801;
        public const int WINDOW_RECHARGE_REWARD = 2901;
        public const int WINDOW_RECHARGE_RULE = 2902;
        /// <summary>
        /// 2903 stays in the recharge block after its rule window.
        /// </summary>
        public const int WINDOW_FIVESTAR = 2903;


        /// <summary>
        /// Pet windows fill 3001 to 3007.
        /// </summary>
        public const int WINDOW_PETNOTICE = 3001;
        public const int WINDOW_PETBUY = 3002;

        public const int WINDOW_PETHELP = 3003;

        public const int WINDOW_PET = 3004;

        public const int WINDOW_PETHATCH = 3005;

        public const int WINDOW_PETHATCHSUCCESS = 3006;

        public const int WINDOW_PETHOME = 3007;


        /// <summary>
        /// Reward receipt uses 3101 and 3102.
        /// </summary>
        public const int WINDOW_RECEIVE_REWARD = 3101;

        public const int WINDOW_GET_REWARD = 3102;

        /// <summary>
        /// 关于
        /// </summary> 
        public const int WINDOW_ABOUT_STAR = 3201;

        public const int WINDOW_OFFLINE_BONUS = 3301;

        /// <summary>
        /// The notice list and its detail window share block 35xx.
        /// </summary>
        public const int WINDOW_NOTICE = 3501;

        public const int WINDOW_NOTICE_DETAIL = 3502;

        public const int WWINDOW_AD = 3601;

        #endregion

        #region 拼图

        /// <summary>
        /// Puzzle windows use the 4xxx range and number 4001 to 4007.
        /// </summary>
        public const int WINDOW_PUZZLE = 4001;
        public const int WINDOW_PUZZLEFRIENDLIST = 4002;
        public const int WINDOW_PUZZLEMESSGE = 4003;
        public const int WINDOW_USERPUZZLEPIECE = 4004;
        public const int WINDOW_PUZZLEREWARD = 4005;
        public const int WINDOW_PUZZLEPIECERULE = 4006;
        public const int WINDOW_GETPUZZLEPIECES = 4007;
        #endregion
    }
}
