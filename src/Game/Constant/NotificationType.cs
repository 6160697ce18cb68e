/*
 * Notification name strings, loosely grouped by feature: server results, wheel, friends, pets,
 * tasks, activities, fragments and local UI effects. Some members are const and some are static
 * fields. A const value is copied into each compiled caller and can serve as a switch case label.
 * A static field is read at run time, can be reassigned, and cannot appear in a case label.
 * Several values differ from their member names, so code should refer to the members rather than
 * retyping the text.
 */
namespace Assets.Scripts.Game.Constant
{
    public class NotificationType
    {
        /// <summary>
        /// The fields in this block are static rather than const, so they cannot be used as switch
        /// case labels.
        /// </summary>
        public static string SCUPDATEBUILDING = "SCUPDATEBUILDING";
        public static string SCISLANDINFO = "SCISLANDINFO";
        /// <summary>
        /// The value has no underscore between NEW and ISLANDINFO, unlike the member name.
        /// </summary>
        public static string SCNEW_ISLANDINFO = "SCNEWISLANDINFO";

        public static string CHANG_PLAYNEXTMAP = "CHANG_PLAYNEXTMAP";
		public static string CHANGESTAR = "CHANGESTAR";
		public static string SCDigMineInfo = "SCDigMineInfo";//采矿信息
		public static string SCUpdateDigMineInfo = "SCUpdateDigMineInfo";
        public static string SCCollectGoldSucceed = "SCCollectGoldSucceed";

		//设置变更发送消息
		public const string SC_FEIDOUTOBIND_RESULT="_SC_FEIDOUTOBIND_RESULT";
		public const string SC_LOGIN_RESULT ="_SC_LOGIN_RESULT";
		public const string GC_RECONNECTION_SUCCESS = "GC_RECONNECTION_SUCCESS";
		public const string GC_RECONNECTION_FAILURE = "GC_RECONNECTION_FAILURE";
		/// <summary>
		/// This returns to static fields after the const entries just above, so the const/static
		/// mix runs through the block.
		/// </summary>
		public static string SETTING_CHANGED = "SETTING_CHANGED";
		public static string SCFREEENERGY_FRIENDS = "SCFREEENERGY_FRIENDS";

		public static string SCRECALL_FRIENDLIST = "SCRECALL_FRIENDLIST";
		public static string SCHASRECALL_FRIENDLIST = "SCHASRECALL_FRIENDLIST";

		public static string SCINVITE_THEREWARD = "_SCINVITE_THEREWARD";
		public static string SCINVITE_FRIENDLIST = "_SCINVITE_FRIENDLIST";


		public const string Home_CHANGE_TYPE = "Home_CHANGE_TYPE";

        /// <summary>
        /// From here on, every member is const and can be used as a case label.
        /// </summary>
        public const string WINDOW_CLOSE_NOTICE = "WINDOW_CLOSE_NOTICE";
		public const string AD_AVAILABILITY_COMPLETE = "AD_AVAILABILITY_COMPLETE";

		public const string AD_PLAY_BEGIN = "AD_PLAY_BEGIN";

		public const string AD_PLAY_COMPLETE = "AD_PLAY_COMPLETE";

		public const string SCQUERYGUANGGAORESULT = "SCQUERYGUANGGAORESULT";


		/// <summary>
		/// The wheel result names are split by outcome: bonus, attack and steal each have their own
		/// name, and attack and steal also have separate result names below.
		/// </summary>
		public const string SCWheelInfo = "SCWheelInfo";
		public const string SCStartWheelFailed = "SCStartWheelFailed";


		public const string SCWheelResultBonus = "SCWheelResultBonus";
		public const string SCWheelResultAttack = "SCWheelResultAttack";
		public const string SCWheelResultSteal = "SCWheelResultSteal";
		public const string SCAttackResult = "SCAttackResult";
		public const string SCStealResult = "SCStealResult";

        public const string SCWheelFriendList = "SCWheelFriendList";
        public const string ATTACK_REVENGE = "ATTACK_REVENGE";
        public const string SCCharInfo = "SCCharInfo";
        public const string LocalCSPlanetChange = "LocalCSPlanetChange";

		public const string SCCHARACTERINFO = "SCCHARACTERINFO";
		public const string SCWHEELRECORD = "SCWHEELRECORD";
        public const string ONSCSTARRANK = "ONSCSTARRANK";
        public const string SCOrderId = "SCOrderId";

        public const string SCGetVipReward = "SCGetVipReward";

        public const string Loacal_UIScrollViewTrigger = "Loacal_UIScrollViewTrigger";

        public const string SCBuyProductSucc = "SCBuyProductSucc";

        public const string SCRankStar = "SCRankStar";
        public const string SCRankEnemy = "SCRankEnemy";

        public const string SCLaunchWanted = "SCLaunchWanted"; 
        public const string SCFriendRankChanged = "SCFriendRankChanged";
        public const string SCIsCanLaunchWanted = "SCIsCanLaunchWanted";

        //宠物信息
        public const string SCPetSimpleInfo = "SCPetSimpleInfo";
        //更换宠物
        public const string SCChangePet = "SCChangePet";
        //宠物升级
        public const string SCLevelUp = "SCLevelUp";
        //使用宠物粮食
        public const string SCUseFood = "SCUseFood";
        //增加宠物爱心
        public const string SCUseLove = "SCUseLove";
        //孵蛋成功
        public const string SCHatchPet = "SCHatchPet";
        //获取所有宠物信息
        public const string SCAllPetInfo = "SCAllPetInfo";

        //消息通知
        public const string SCShowMessage = "SCShowMessage";
        public const string SCGetBonusSucc = "SCGetBonusSucc";
		public const string SCUpdateMessageInfo="SCUpdateMessageInfo";


        //每日任务信息
        public const string SCDailyTask = "SCDailyTask";
        public const string SCReceiveTaskBonus = "SCReceiveTaskBonus";
       


        public const string SCAllActivity = "SCAllActivity";
        public const string SCActivityAttackTimes = "SCActivityAttackTimes";
        public const string SCReceivePrizeAttackTimes = "SCReceivePrizeAttackTimes";

        public const string SCLuckWheelInfo = "SCLuckWheelInfo";
        public const string SCLuckWheelDraw = "SCLuckWheelDraw";


        public const string SCLoginBonus = "SCLoginBonus";
        public const string SCReceiveBonus = "SCReceiveBonus";

        public const string SCActivityInvite = "SCActivityInvite";
        public const string SCInviteReceiveBonus = "SCInviteReceiveBonus";


        public const string SCLimitTimeDiscount = "SCLimitTimeDiscount";


        /// <summary>
        /// Two constants share this line: SCRechargeRebate and SCRechargeRebateBonus.
        /// </summary>
        public const string SCRechargeRebate = "SCRechargeRebate"; public const string SCRechargeRebateBonus = "SCRechargeRebateBonus";

        /// <summary>
        /// The value carries a leading underscore that the member name lacks.
        /// </summary>
        public const string SCNewbieCurStep = "_SCNewbieCurStep";
        public const string SCNewbieReceiveEnergy = "SCNewbieReceiveEnergy";


        public const string SCRedTips = "SCRedTips";
        public const string SCUpdateRedTips = "SCUpdateRedTips";
        public const string SCOfflineBonus = "SCOfflineBonus";
        public const string SCReceiveOfflineBonus = "SCReceiveOfflineBonus";
        public const string SCEvaluation = "SCEvaluation";

		public const string SwitchMenu = "SwitchMenu";

        /// <summary>
        /// In the treasure-fragment names, each value matches its member name letter for letter,
        /// including SCActivateFragmeng.
        /// </summary>
        public const string SCTreasureFragBonus = "SCTreasureFragBonus";
        public const string SCTreasureHunt = "SCTreasureHunt";
        public const string SCUseFragment = "SCUseFragment";
        public const string SCUnloadFragment = "SCUnloadFragment";
        public const string SCGiveFragment = "SCGiveFragment";
        public const string SCActivateFragmeng = "SCActivateFragmeng";
        public const string SCActivityFriendInfo = "SCActivityFriendInfo";
        public const string SCGetTreasureFragment = "SCGetTreasureFragment";
        //公告
        public const string SCAllNotice = "SCAllNotice";

		public const string PlayShieldEffect = "PlayShieldEffect";

        /// <summary>
        /// 资源和体力的飞
        /// </summary>
        public const string PlayEnergyAndGoldEffect = "PlayEnergyAndGoldEffect";

    }
}
