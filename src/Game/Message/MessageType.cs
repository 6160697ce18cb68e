/*
 * Integer message codes, grouped in blocks of a hundred, one block per feature area. Most names
 * come in CS and SC pairs on consecutive values, such as CSWheelInfo 601 and SCWheelInfo 602. As
 * const fields of a static class the values are compile-time constants: they can be used as switch
 * case labels, and they are copied into any code that references them, so changing one means
 * rebuilding that code. Every value shown is distinct; a duplicate would stop a switch that lists
 * both from compiling.
 */
namespace Assets.Scripts.Game.Message
{
    public static class MessageType
    { 
        /// <summary>
        /// Block 100 holds three codes, none of them paired by name.
        /// </summary>
        public const int CSPing = 100;
        public const int SCGameExceptionMsg = 101;
        public const int CSExchangeGiftCode = 102;

        /// <summary>
        /// Block 200 is out of numeric order: CSReportDevice jumps to 211, SCEvmeRioToBindResult
        /// takes 210 after 213, and 207 to 209 are unassigned.
        /// </summary>
        public const int SCMsgFill = 201;
        public const int CSLogin = 202;
        public const int SCLoginResult = 203;
        public const int SCCharacterInfo = 204;
        public const int CSUpdateCharacter = 205;
        public const int CSfeidouFBLogin = 206;
        public const int CSReportDevice = 211; 
        public const int CSLoginCharacter = 212;
        public const int CSEvmeRioToBindFB = 213;
        public const int SCEvmeRioToBindResult = 210;
        public const int CSEnterGame = 214;

        /// <summary>
        /// Block 400 skips 404; the other codes run from 401 to 408.
        /// </summary>
        public const int CSIslandInfo = 401;
        public const int SCIslandInfo = 402;
        public const int CSBuildBuilding = 403;
        public const int CSRepairBuilding = 405;
        public const int SCUpdateBuilding = 406;
        public const int CSStarRank = 407;
        public const int SCStarRank = 408;
        
        /// <summary>
        /// Block 600 runs from 601 to 617 without gaps; SCWheelResultBonus and SCWheelResultAttack
        /// both follow CSStartWheel, so not every code has a partner.
        /// </summary>
        public const int CSWheelInfo = 601;
        public const int SCWheelInfo = 602;
        public const int CSStartWheel = 603;
        public const int SCStartWheelFailed = 604;
        public const int SCWheelResultBonus = 605;
        public const int SCWheelResultAttack = 606;
        public const int CSCharInfo = 607;
        public const int SCCharInfo = 608;
        public const int CSAttack = 609;
        public const int SCAttackResult = 610;
        public const int SCWheelSteal = 611;
        public const int CSSteal = 612;
        public const int SCSteal = 613;
        public const int CSWheelRecord = 614;
        public const int SCWheelRecord = 615;
        public const int CSWheelFriendList = 616;
        public const int SCWheelFriendList = 617;
        
        /// <summary>
        /// Block 800 runs from 801 to 808, alternating CS and SC names.
        /// </summary>
        public const int CSReqDigMineInfo = 801;
        public const int SCDigMineInfo = 802;
        public const int CSHireWorker = 803;
        public const int SCUpdateDigMineInfo = 804;
        public const int CSCollectGold = 805;
        public const int SCCollectGoldSucceed = 806;
        public const int CSPiggyBank = 807;
        public const int SCPiggyBank = 808;

        /// <summary>
        /// Block 1000 runs from 1001 to 1010; SCBuyProductSucc at 1008 has no CS name of its own.
        /// </summary>
        public const int CSReqOrderId = 1001;
        public const int SCOrderId = 1002;
        public const int CSQueryResult = 1003;
        public const int CSGetVipReward = 1004;
        public const int SCGetVipReward = 1005;
        public const int CSGoogleChargeCheck = 1006;
        public const int SCGoogleChargeCheck = 1007;
        public const int SCBuyProductSucc = 1008;
        public const int CSQueryGuanggaoResult = 1009;
        public const int SCQueryGuanggaoResult = 1010;
        
        /// <summary>
        /// Block 1200 runs from 1201 to 1209; SCFriendRankChanged at 1207 has no CS counterpart.
        /// </summary>
        public const int CSRankStar = 1201;
        public const int SCRankStar = 1202;
        public const int CSRankEnemy = 1203;
        public const int SCRankEnemy = 1204;
        public const int CSLaunchWanted = 1205;
        public const int SCLaunchWanted = 1206;
        public const int SCFriendRankChanged = 1207;
        public const int CSIsCanLaunchWanted = 1208;
        public const int SCIsCanLaunchWanted = 1209;

        /// <summary>
        /// Block 1300 is strictly paired: each odd code from 1301 to 1313 is a CS name and the next
        /// even code is its SC name.
        /// </summary>
        public const int CSPetSimpleInfo = 1301;
        public const int SCPetSimpleInfo = 1302;
        public const int CSAllPetInfo = 1303;
        public const int SCAllPetInfo = 1304;
        public const int CSHatchPet = 1305;
        public const int SCHatchPet = 1306;
        public const int CSUseLove = 1307;
        public const int SCUseLove = 1308;
        public const int CSUseFood = 1309;
        public const int SCUseFood = 1310;
        public const int CSLevelUp = 1311;
        public const int SCLevelUp = 1312;
        public const int CSChangePet = 1313;
        public const int SCChangePet = 1314;

        /// <summary>
        /// Block 1400 runs from 1401 to 1405 with unpaired SC codes at 1404 and 1405.
        /// </summary>
        public const int CSReqMessage = 1401;
        public const int SCShowMessage = 1402;
        public const int CSGetBonusInfo = 1403;
        public const int SCGetBonusSucc = 1404;
        public const int SCUpdateMessageInfo = 1405;

        /// <summary>
        /// Block 1500 is declared out of order: CSInviteFriend (1510) comes after
        /// SCHasReCallFriendList (1511).
        /// </summary>
        public const int CSFreeEnergyFriends = 1501;
        public const int SCFreeEnergyFriends =1502;
        public const int CSGiveFriendFreeEnergy = 1503;
        public const int CSReceiveFriendFreeEnergy = 1504;
        public const int CSReCallFriendList = 1505;
        public const int SCReCallFriendList = 1506;
        public const int CSInviteFriendList =1507;
        public const int SCInviteFriendList = 1508;
        public const int CSReCallFriend = 1509;
        public const int SCHasReCallFriendList = 1511;
        public const int CSInviteFriend = 1510;
        public const int SCInviteTheReward = 1512;
        public const int CSInviteTheReward = 1513;

        /// <summary>
        /// Block 1600 holds a single pair.
        /// </summary>
        public const int CSDailyEvent = 1601;
        public const int SCDailyEvent = 1602;

        /// <summary>
        /// Block 1700 covers 1701 to 1730 with no gaps.
        /// </summary>
        public const int CSAllActivity = 1701;
        public const int SCAllActivity = 1702;
        public const int CSActivity = 1703;
        public const int SCActivityAttackTimes = 1704;
        public const int CSReceivePrize = 1705;
        public const int SCReceivePrizeAttackTimes = 1706;
        //sevenday
        public const int SCLuckWheelInfo = 1707;
        public const int CSLuckWheelDraw = 1708;
        public const int SCLuckWheelDraw = 1709;
        public const int SCActivityInvite = 1710;
        public const int CSInviteReceiveBonus = 1711;
        public const int SCInviteReceiveBonus = 1712;
        public const int SCLimitTimeDiscount = 1713;
        public const int SCRechargeRebate = 1714;
        public const int CSRechargeRebateBonus = 1715;
        public const int SCRechargeRebateBonus = 1716;
        public const int SCTreasureHunt = 1717;
        public const int CSUseFragment = 1718;
        public const int SCUseFragment = 1719;
        public const int CSUnloadFragment = 1720;
        public const int SCUnloadFragment = 1721;
        public const int CSGiveFragment = 1722;
        public const int SCGiveFragment = 1723;
        public const int CSTreasureMessage = 1724;
        public const int SCActivateFragmeng = 1725;
        public const int CSTreasureFragBonus = 1726;
        public const int SCTreasureFragBonus = 1727;
        public const int SCGetTreasureFragment = 1728;
        public const int CSActivityFriendInfo = 1729;
        public const int SCActivityFriendInfo = 1730;

        /// <summary>
        /// Block 1800 runs from 1801 to 1804 as two pairs.
        /// </summary>
        public const int CSLoginBonus = 1801;
        public const int SCLoginBonus =1802;
        public const int CSReceiveBonus = 1803;
        public const int SCReceiveBonus =1804;

        //newbie
        public const int CSNewbieCurStep = 1901;
        /// <summary>
        /// Block 1900 continues from CSNewbieCurStep at 1901; 1903 and 1904 are CS names with no SC
        /// partner.
        /// </summary>
        public const int SCNewbieCurStep = 1902;
        public const int CSNewbieFinishStep = 1903;
        public const int CSNewbieFinishId = 1904;
        public const int CSNewbieReceiveEnergy = 1905;
        public const int SCNewbieReceiveEnergy = 1906;

        //红点提示
        public const int CSRedTips = 2001;
        /// <summary>
        /// Block 2000 continues from CSRedTips at 2001; SCUpdateRedTips at 2004 follows
        /// CSSingleRedTips.
        /// </summary>
        public const int SCRedTips = 2002;
        public const int CSSingleRedTips = 2003;
        public const int SCUpdateRedTips = 2004;

        /// <summary>
        /// Block 2100 ends at 2104; the evaluation pair after it starts at 2202, not 2201.
        /// </summary>
        public const int CSOfflineBonus = 2101;
        public const int SCOfflineBonus = 2102;
        public const int CSReceiveOfflineBonus = 2103;
        public const int SCReceiveOfflineBonus = 2104;
        public const int CSEvaluation = 2202;
        public const int SCEvaluation = 2203;

        /// <summary>
        /// Block 2300 starts at 2302 rather than 2301.
        /// </summary>
        public const int CSNotice = 2302;
        public const int SCAllNotice = 2303;

        //任务系统
        public const int CSDailyTask = 2401;
        /// <summary>
        /// Block 2400 continues from CSDailyTask at 2401 up to 2404.
        /// </summary>
        public const int SCDailyTask = 2402;
        public const int CSReceiveTaskBonus = 2403;
        public const int SCReceiveTaskBonus = 2404;

        /// <summary>
        /// The test pair sits far above the feature blocks, at 9901 and 9902.
        /// </summary>
        public const int CSTest = 9901;
        public const int SCTest = 9902;
    }
}
