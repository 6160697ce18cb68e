namespace Assets.Scripts.Core.World
{
    /// <summary>
    /// Window ids, as ViewFactory registers the windows and the game opens them by number
    /// (WindowManager.ShowWindow(1202) opens the same window as WindowEnum.WindowMultipleLoves).
    /// The values are the WindowType constants: hundred-blocks per feature.
    /// </summary>
    public enum WindowEnum
    {
        // Login (10xx)
        WindowOpenAnim = 1005,
        WindowAccount = 1007,
        WindowConnectSuccess = 1008,
        WindowQuickCommit = 1009,

        // Building (12xx)
        WindowBuilding = 1201,
        WindowMultipleLoves = 1202,
        WindowCollectStar = 1203,
        WindowClearance = 1204,
        WindowDailyStarTarget = 1205,

        // Planet (14xx)
        WindowBuyMiner = 1402,
        WindowStarsBox = 1403,

        // Settings (15xx)
        WindowSettings = 1501,
        WindowProblem = 1502,
        WindowFeedBack = 1503,
        WindowExchange = 1504,
        WindowCopyRight = 1505,
        WindowSetPush = 1506,

        // Message, rank, bad rank (17xx to 19xx)
        WindowMessage = 1701,
        WindowRank = 1801,
        WindowBadRank = 1901,
        WindowRequestWanted = 1902,
        WindowWantedNeedFB = 1903,
        WindowWantedIntroduce = 1904,
        WindowRankUp = 1905,

        // Shop (20xx)
        WindowShop = 2001,
        WindowGetMonthCard = 2002,
        WindowLoveOrPetSnacksShort = 2005,
        WindowShopItemDetailTips = 2006,
        WindowLack = 2007,

        // Friend (21xx)
        WindowRequestReward = 2101,
        WindowRequestComplete = 2102,
        WindowFreeEnergy = 2103,
        WindowRecallFriend = 2104,
        WindowEngeryReward = 2105,

        // Activity (22xx to 29xx)
        WindowLoginReward = 2201,
        WindowTask = 2301,
        WindowRequestGiftActivity = 2401,
        WindowLimitShopActivity = 2501,
        WindowLuckWheelActivity = 2601,
        WindowLuckWheelRule = 2602,
        WindowFireKingActivity = 2701,
        WindowFireKingRule = 2702,
        WindowVIP = 2801,
        WindowRechargeReward = 2901,
        WindowRechargeRule = 2902,
        WindowFiveStar = 2903,

        // Pet (30xx)
        WindowPetNotice = 3001,
        WindowPetHelp = 3003,
        WindowPet = 3004,
        WindowPetHatch = 3005,
        WindowPetHatchSuccess = 3006,
        WindowPetHome = 3007,

        // Reward, about, offline bonus, notice, ad (31xx to 36xx)
        WindowReceiveReward = 3101,
        WindowGetReward = 3102,
        WindowAboutStar = 3201,
        WindowOffLineBonus = 3301,
        WindowNotice = 3501,
        WindowNoticeDetail = 3502,
        WindowAdTips = 3601,

        // Puzzle (40xx)
        WindowPuzzle = 4001,
        WindowPuzzleFriendList = 4002,
        WindowPuzzleMessage = 4003,
        WindowUsePuzzlePiece = 4004,
        WindowPuzzleReward = 4005,
        WindowPuzzlePieceRule = 4006,
        WindowGePuzzlePieces = 4007
    }
}
