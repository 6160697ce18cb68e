/*
 * Registers the game's scenes, faces, top layers and windows with their managers, pairing each
 * numeric id with a view class and a path string grouped by module folder. Create is the single
 * entry point and runs the four groups in order: scenes, faces, tops, then windows. The class
 * keeps no state of its own; each Reg method only forwards fixed values to one manager. Scene,
 * face and top entries pass the class as a generic argument with a literal id, while windows pass
 * a Type and an id cast from WindowEnum.
 */
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Moudles.Activity;
using Assets.Scripts.Game.Moudles.Activitys;
using Assets.Scripts.Game.Moudles.Ad;
using Assets.Scripts.Game.Moudles.BadRank;
using Assets.Scripts.Game.Moudles.Building;
using Assets.Scripts.Game.Moudles.Guide;
using Assets.Scripts.Game.Moudles.Friend;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Moudles.Login;
using Assets.Scripts.Game.Moudles.Msg;
using Assets.Scripts.Game.Moudles.Notice;
using Assets.Scripts.Game.Moudles.Pet;
using Assets.Scripts.Game.Moudles.Planet;
using Assets.Scripts.Game.Moudles.Rank;
using Assets.Scripts.Game.Moudles.Reward;
using Assets.Scripts.Game.Moudles.Settings;
using Assets.Scripts.Game.Moudles.Shop;
/// <summary>
/// 场景注册
/// </summary>
namespace Assets.Scripts.Game.Moudles
{
    /// <summary>
    /// Has no fields or instance members; only the static Create is public, and each Reg method
    /// holds nothing but calls to a single manager.
    /// </summary>
    public class ViewFactory
    {
        /// <summary>
        /// Call once before any of these views is looked up by id; a second call hands each manager
        /// the same ids again, and how a repeat is treated is decided inside that manager, not
        /// here.
        /// </summary>
        public static void Create()
        {
            // The four steps write to four different managers and none reads another's result, so
            // the order is fixed but no step depends on an earlier one in this code.
            RegScene();
            RegFace();
            RegTop();
            RegWindow();
        }

        /// <summary>
        /// Scene ids are plain literals, 1, 2 and 4, so whatever opens a scene must pass the same
        /// number, for example 2 to get SceneHome with the path Home/Scene_Home.
        /// </summary>
        static void RegScene()
        {
            SceneManager.Instance.RegistScene<SceneLogin>(1, "Login/Scene_Login");
            SceneManager.Instance.RegistScene<SceneHome>(2, "Home/Scene_Home");
            SceneManager.Instance.RegistScene<ScenePlanets>(4, "Planet/Scene_Planets");
        }

        /// <summary>
        /// The numbers 1 to 3 also appear as scene or top ids, but these go to FaceUIManager, so a
        /// face id only has meaning together with that manager.
        /// </summary>
        static void RegFace()
        {
            FaceUIManager.Instance.Regist<FaceHome>(1, "Home/Face_Home");
            FaceUIManager.Instance.Regist<FaceSteal>(2, "Home/Face_Steal");
            FaceUIManager.Instance.Regist<FaceAttack>(3, "Home/Face_Attack");
        }

        /// <summary>
        /// Top ids are 1, 2, 4 and 10; the three guide tops come from the Guide folder and the
        /// message top from Message.
        /// </summary>
        static void RegTop()
        {
            TopManager.Instance.RegistTop<TopGuidePoint>(1, "Guide/Top_GuidePoint");
            TopManager.Instance.RegistTop<TopGuideTalk>(2, "Guide/Top_GuideTalk");
            TopManager.Instance.RegistTop<TopStageLock>(4, "Guide/Top_StageLock");
            TopManager.Instance.RegistTop<TopMessage>(10, "Message/Top_Message");
        }


        /// <summary>
        /// The #region blocks only group lines for reading and have no effect at run time; each
        /// line is an independent call.
        /// </summary>
        static void RegWindow()
        {


            #region Login
            // RegistWindow takes an int, hence the cast; key, class and path are three separate
            // arguments, so the enum member name, the class name and the path need not match.
            WindowManager.RegistWindow((int)WindowEnum.WindowAccount, typeof(WindowAccount), "Login/Window_Account");
            WindowManager.RegistWindow((int)WindowEnum.WindowConnectSuccess, typeof(WindowConnectSuccess), "Login/Window_SuccessCon");
            #endregion

            #region Building
            WindowManager.RegistWindow((int)WindowEnum.WindowBuilding, typeof(WindowBuilding), "Building/WindowBuilding");
            // Key and class differ here: WindowDailyStarTarget registers class WindowBuildTarget
            // with path Building/WindowBuildTarget.
            WindowManager.RegistWindow((int)WindowEnum.WindowDailyStarTarget, typeof(WindowBuildTarget), "Building/WindowBuildTarget");
            // Sits in the Building region yet uses the Friend folder; a lookup by
            // WindowMultipleLoves gives class WindowConnectFacebook.
            WindowManager.RegistWindow((int)WindowEnum.WindowMultipleLoves, typeof(WindowConnectFacebook), "Friend/Window_ConnectFacebook");
            WindowManager.RegistWindow((int)WindowEnum.WindowCollectStar, typeof(WindowCollectStar), "Building/WindowCollectStar");
            WindowManager.RegistWindow((int)WindowEnum.WindowClearance, typeof(WindowClearance), "Building/WindowClearance");

            #endregion

            #region planet
            // Planet paths use the Window_ prefix with an underscore, unlike the Building paths
            // just above, such as Building/WindowBuilding.
            WindowManager.RegistWindow((int)WindowEnum.WindowBuyMiner, typeof(WindowBuyMiner), "Planet/Window_BuyMiner");
            WindowManager.RegistWindow((int)WindowEnum.WindowStarsBox, typeof(WindowStarsBox), "Planet/Window_StarsBox");
            #endregion
            #region Setting
            // Setting paths are passed exactly as written and differ from the class names in
            // places: WindowSettings loads Setting/WindowSetting and WindowFeedBack loads
            // Setting/WindowFeedback.
            WindowManager.RegistWindow((int)WindowEnum.WindowSettings, typeof(WindowSettings), "Setting/WindowSetting");
            WindowManager.RegistWindow((int)WindowEnum.WindowProblem, typeof(WindowProblem), "Setting/WindowProblem");
            WindowManager.RegistWindow((int)WindowEnum.WindowFeedBack, typeof(WindowFeedBack), "Setting/WindowFeedback");
            WindowManager.RegistWindow((int)WindowEnum.WindowExchange, typeof(WindowExchange), "Setting/WindowExchange");
            WindowManager.RegistWindow((int)WindowEnum.WindowCopyRight, typeof(WindowCopyRight), "Setting/WindowCopyright");
            #endregion

            #region Message

            WindowManager.RegistWindow((int)WindowEnum.WindowMessage, typeof(WindowMessage), "Message/Window_Message");
            #endregion
            #region Rank

            WindowManager.RegistWindow((int)WindowEnum.WindowRank, typeof(WindowRank), "Rank/Window_Rank");
            #endregion

            #region BadRank

            WindowManager.RegistWindow((int)WindowEnum.WindowBadRank, typeof(WindowBadRank), "BadRank/Window_BadRank");
            WindowManager.RegistWindow((int)WindowEnum.WindowRequestWanted, typeof(WindowRequestWanted), "BadRank/Window_RequestWanted");
            WindowManager.RegistWindow((int)WindowEnum.WindowWantedNeedFB, typeof(WindowWantedNeedFB), "BadRank/Window_WantedNeedFB");
            WindowManager.RegistWindow((int)WindowEnum.WindowWantedIntroduce, typeof(WindowWantedIntroduce), "BadRank/Window_WantedIntroduce");
            // Listed under BadRank, but its path is in the Building folder.
            WindowManager.RegistWindow((int)WindowEnum.WindowRankUp, typeof(WindowRankUp), "Building/Window_RankUp");


            #endregion

            #region Shop

            WindowManager.RegistWindow((int)WindowEnum.WindowShop, typeof(WindowShop), "Shop/Window_Shop");
            WindowManager.RegistWindow((int)WindowEnum.WindowGetMonthCard, typeof(WindowGetMonthCard), "Shop/Window_GetMonthCard");
            WindowManager.RegistWindow((int)WindowEnum.WindowLoveOrPetSnacksShort, typeof(WindowLoveOrPetSnacksShort), "Shop/Window_LoveOrPetSnacksShort");
            // The key WindowShopItemDetailTips maps to class WindowUIShopItemDetailTips, whose
            // path keeps the UI part.
            WindowManager.RegistWindow((int)WindowEnum.WindowShopItemDetailTips, typeof(WindowUIShopItemDetailTips), "Shop/Window_UIShopItemDetailTips");

            #endregion

            #region Friend
            WindowManager.RegistWindow((int)WindowEnum.WindowRequestReward, typeof(WindowRequestReward), "Friend/Window_RequestReward");
            WindowManager.RegistWindow((int)WindowEnum.WindowRequestComplete, typeof(WindowRequestComplete), "Friend/Window_RequestComplete");
            WindowManager.RegistWindow((int)WindowEnum.WindowFreeEnergy, typeof(WindowFreeEnergy), "Friend/Window_FreeEnergy");
            // The path is plural, Window_RecallFriends, while key and class are singular.
            WindowManager.RegistWindow((int)WindowEnum.WindowRecallFriend, typeof(WindowRecallFriend), "Friend/Window_RecallFriends");

            #endregion

            #region Pet

            WindowManager.RegistWindow((int)WindowEnum.WindowPetNotice, typeof(WindowPetNotice), "Pet/Window_PetNotice");
            WindowManager.RegistWindow((int)WindowEnum.WindowPetHelp, typeof(WindowPetHelp), "Pet/Window_PetHelp");
            WindowManager.RegistWindow((int)WindowEnum.WindowPet, typeof(WindowPet), "Pet/Window_Pet");
            WindowManager.RegistWindow((int)WindowEnum.WindowPetHatch, typeof(WindowPetHatch), "Pet/Window_PetHatch");
            WindowManager.RegistWindow((int)WindowEnum.WindowPetHatchSuccess, typeof(WindowPetHatchSuccess), "Pet/Window_PetHatchSuccess");
            WindowManager.RegistWindow((int)WindowEnum.WindowPetHome, typeof(WindowPetHome), "Pet/Window_PetHome");


            #endregion

            #region Activity 活动

            WindowManager.RegistWindow((int)WindowEnum.WindowLoginReward, typeof(WindowLoginReward), "Activity/Window_LoginReward");
            WindowManager.RegistWindow((int)WindowEnum.WindowTask, typeof(WindowTask), "Activity/Window_Task");
            WindowManager.RegistWindow((int)WindowEnum.WindowVIP, typeof(WindowVIP), "Activity/Window_VIP");
            // Some activity keys carry an Activity suffix their class lacks:
            // WindowRequestGiftActivity maps to WindowRequestActivity and, on the next line,
            // WindowLimitShopActivity to WindowLimitShop.
            WindowManager.RegistWindow((int)WindowEnum.WindowRequestGiftActivity, typeof(WindowRequestActivity), "Activity/Window_RequestActivity");
            WindowManager.RegistWindow((int)WindowEnum.WindowLimitShopActivity, typeof(WindowLimitShop), "Activity/Window_LimitShop");
            WindowManager.RegistWindow((int)WindowEnum.WindowLuckWheelActivity, typeof(WindowLuckWheelActivity), "Activity/Window_LuckWheelActivity");
            WindowManager.RegistWindow((int)WindowEnum.WindowLuckWheelRule, typeof(WindowLuckWheelRule), "Activity/Window_LuckWheelRule");
            WindowManager.RegistWindow((int)WindowEnum.WindowFireKingActivity, typeof(WindowFireKingActivity), "Activity/Window_FireKingActivity");
            WindowManager.RegistWindow((int)WindowEnum.WindowFireKingRule, typeof(WindowFireKingRule), "Activity/Window_FireKingRule");
            WindowManager.RegistWindow((int)WindowEnum.WindowRechargeReward, typeof(WindowRechargeReward), "Activity/Window_RechargeReward");
            WindowManager.RegistWindow((int)WindowEnum.WindowRechargeRule, typeof(WindowRechargeRule), "Activity/Window_RechargeRule");
            WindowManager.RegistWindow((int)WindowEnum.WindowFiveStar, typeof(WindowFiveStar), "Activity/Window_FiveStar");

            #endregion

            #region Reward 奖励


            // From here to the end the Reward region also holds windows whose paths point at the
            // Login, Friend, Setting, Home, Notice, Activity, Ad and Shop folders, so the region
            // name does not say where a path lives.
            WindowManager.RegistWindow((int)WindowEnum.WindowReceiveReward, typeof(WindowReceiveReward), "Reward/Window_ReceiveReward");
            WindowManager.RegistWindow((int)WindowEnum.WindowGetReward, typeof(WindowGetReward), "Reward/Window_GetReward");

            WindowManager.RegistWindow((int)WindowEnum.WindowQuickCommit, typeof(WindowQuickCommit), "Login/Window_QuickCommit");
            WindowManager.RegistWindow((int)WindowEnum.WindowOpenAnim, typeof(WindowOpenAnim), "Login/Window_OpenAnim");

            WindowManager.RegistWindow((int)WindowEnum.WindowEngeryReward, typeof(WindowEngeryReward), "Friend/Window_EngeryReward");

            WindowManager.RegistWindow((int)WindowEnum.WindowSetPush, typeof(WindowSetPush), "Setting/Window_SetPush");

            WindowManager.RegistWindow((int)WindowEnum.WindowAboutStar, typeof(WindowAboutStar), "Home/Window_AboutStar");

            WindowManager.RegistWindow((int)WindowEnum.WindowOffLineBonus, typeof(WindowOffLineBonus), "Login/Window_OffLineBonus");

            WindowManager.RegistWindow((int)WindowEnum.WindowNotice, typeof(WindowNotice), "Notice/Window_Notice");
            WindowManager.RegistWindow((int)WindowEnum.WindowNoticeDetail, typeof(WindowNoticeDetail), "Notice/Window_NoticeDetail");

            // These seven puzzle windows all load from the Activity folder even though they sit in
            // the Reward region.
            WindowManager.RegistWindow((int)WindowEnum.WindowPuzzle, typeof(WindowPuzzle), "Activity/Window_Puzzle");
            WindowManager.RegistWindow((int)WindowEnum.WindowPuzzleFriendList, typeof(WindowPuzzleFriendList), "Activity/Window_PuzzleFriendList");
            WindowManager.RegistWindow((int)WindowEnum.WindowPuzzleMessage, typeof(WindowPuzzleMessage), "Activity/Window_PuzzleMessage");
            WindowManager.RegistWindow((int)WindowEnum.WindowUsePuzzlePiece, typeof(WindowUsePuzzlePiece), "Activity/Window_UsePuzzlePiece");
            WindowManager.RegistWindow((int)WindowEnum.WindowPuzzleReward, typeof(WindowPuzzleReward), "Activity/Window_PuzzleReward");
            WindowManager.RegistWindow((int)WindowEnum.WindowPuzzlePieceRule, typeof(WindowPuzzlePieceRule), "Activity/Window_PuzzlePieceRule");
            WindowManager.RegistWindow((int)WindowEnum.WindowGePuzzlePieces, typeof(WindowGePuzzlePieces), "Activity/Window_GePuzzlePieces");
            // The key WindowAdTips registers class WindowAd with path Ad/Window_AdTips.
            WindowManager.RegistWindow((int)WindowEnum.WindowAdTips, typeof(WindowAd), "Ad/Window_AdTips");
            // Last registration; adding a window in this pattern takes a WindowEnum member plus
            // one line like these, whatever region it is placed in.
            WindowManager.RegistWindow((int)WindowEnum.WindowLack, typeof(WindowLack), "Shop/Window_Lack");

            #endregion
        }

    }
}
