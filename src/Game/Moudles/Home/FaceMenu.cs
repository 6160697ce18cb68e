/*
 * Runs the home-screen side menu: a slide-out panel with ten menu buttons, the player's name,
 * portrait, stars, energy and gold, and red badge counts on six of the buttons. Open tweens the
 * panel's parent object between three states held in currentState: 0 closed, 1 menu out and 2
 * player info shown. ClickMenu toggles between 0 and 1, a click on the info background goes to 2,
 * and a window-close notice returns to 1. Badges flow from notices through InitRed or
 * SCUpdateRedTips into RefreshMenuItemRed, which maps a badge type to a button, and
 * RefreshMenuRed, which sets the dot on the menu button. Player labels are filled in OnShow and
 * kept current through model subscriptions made in OnAttachEvent and removed in OnDetachEvent.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Core.World.View;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Player;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.UI.Event;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Manager;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Home
{
    /// <summary>
    /// Menu window built from the "Home/Face_Menus" prefab. It animates its parent object rather
    /// than its own root, so the player info window created under that parent slides with it.
    /// </summary>
    class FaceMenu : UIWindow
    {
        /// <summary>
        /// Local x given to this window's own root in each OnShow. It is separate from the parent
        /// offsets that Open uses.
        /// </summary>
        private const int menuPosX = -165;
        /// <summary>
        /// Parent x offset for state 1, the open menu. The player info placement is also computed
        /// from it.
        /// </summary>
        private int menuMovePosX = 520;
        /// <summary>
        /// Local x of the player info window under the parent. It is computed once, when that
        /// window is first created.
        /// </summary>
        private int playerInfoPosX = 0;
        /// <summary>
        /// Parent x offset for state 2. It stays 0 until the player info window has been created
        /// once.
        /// </summary>
        private int playerMovePosx = 0;
        /// <summary>
        /// Holds 0 for closed, 1 for menu open and 2 for player info open. Only the end of Open
        /// writes it.
        /// </summary>
        private int currentState;
        private UISprite menuSprite;
        private UIPlayerImageItem charImageItem;
        private UISprite playerInfoSprite;
        private UILabel playerNameLabel;
        private UILabel starNumLabel;
        private UILabel engeryLabel;
        private UILabel goldLabel;
        private UISprite blockSprite;
        private SceneHome sceneHome;
        private UISprite vipSprite;
        private UIPlus uiplus;
        private UIGrid grid;
        private UISprite sprite_Red;
        private WindowPlayerInfo playerInfo = null;
        private GameObject parent;
        /// <summary>
        /// True while the menu is in state 0.
        /// </summary>
        public bool IsCloseState
        {
            get { return currentState == 0; }
        }
        /// <summary>
        /// Badge-capable buttons in the order RefreshMenuItemRed indexes them. Badge type n goes to
        /// entry n - 1, so types 1 to 6 map to build, map, free energy, friend, message and
        /// setting.
        /// </summary>
        List<UIMenuItem> redItems = new List<UIMenuItem>();
        public FaceMenu()
        {
            Load("Home/Face_Menus");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            // The player portrait is placed under the PlayerInfo child with a fixed offset, depth
            // and size.
            charImageItem = new UIPlayerImageItem();
            charImageItem.SetParent(FindChild("PlayerInfo").transform);
            charImageItem.LocalPostion = new Vector3(100, -60);
            charImageItem.Depth = 55;
            charImageItem.Size = 93;
            playerInfoSprite = FindChildComponent<UISprite>("Sprite_InfoBg");
            menuSprite = FindChildComponent<UISprite>("IconButton_Menu");
            playerNameLabel = FindChildComponent<UILabel>("Label_Name");
            starNumLabel = FindChildComponentByPath<UILabel>("PlayerInfo/Item_Star/Label");
            engeryLabel = FindChildComponentByPath<UILabel>("PlayerInfo/Item_Engery/Label");
            goldLabel = FindChildComponentByPath<UILabel>("PlayerInfo/Item_Gold/Label");
            blockSprite = FindChildComponent<UISprite>("Sprite_BlockBg");
            vipSprite = FindChildComponentByPath<UISprite>("PlayerInfo/VipSprite");
            // This is the same Label_Name object as playerNameLabel. The UIPlus on it receives the
            // name colour chosen in OnVipChanged.
            uiplus = FindChildComponent<UIPlus>("Label_Name");
            sprite_Red = FindChildComponent<UISprite>("Sprite_Red");
            grid = FindChildComponent<UIGrid>("Grid");
            // Ten buttons are created under the grid, each bound to its click handler. Play,
            // store, bad rank and rank have no badge entry below.
            UIMenuItem play = new UIMenuItem(grid.transform, OnPlay, Lang.GetValue(MoudleName.menu, "play"), "icon_play", true, false);
            UIMenuItem build = new UIMenuItem(grid.transform, OnBuild, Lang.GetValue(MoudleName.menu, "build"), "icon_build", false, false);
            UIMenuItem map = new UIMenuItem(grid.transform, OnMap, Lang.GetValue(MoudleName.menu, "map"), "iocn_map", false, false);
            UIMenuItem store = new UIMenuItem(grid.transform, OnStore, Lang.GetValue(MoudleName.menu, "shop"), "icon_store", false, false);
            UIMenuItem free = new UIMenuItem(grid.transform, OnFree, Lang.GetValue(MoudleName.menu, "freeEnergy"), "icon_free", false, false);
            UIMenuItem friend = new UIMenuItem(grid.transform, OnFriend, Lang.GetValue(MoudleName.menu, "requestFriend"), "icon_friend", false, false);
            UIMenuItem badRank = new UIMenuItem(grid.transform, OnBad, Lang.GetValue(MoudleName.menu, "badRank"), "icon_badrank", false, false);
            UIMenuItem rank = new UIMenuItem(grid.transform, OnRank, Lang.GetValue(MoudleName.menu, "rank"), "icon_rank", false, false);
            UIMenuItem msg = new UIMenuItem(grid.transform, OnMsg, Lang.GetValue(MoudleName.menu, "message"), "icon_msg", false, false);
            UIMenuItem setting = new UIMenuItem(grid.transform, OnSetting, Lang.GetValue(MoudleName.menu, "setting"), "icon_setting", false, false);
            // The order of these adds defines the badge type to button mapping used by
            // RefreshMenuItemRed and OnFriend.
            redItems.Add(build);
            redItems.Add(map);
            redItems.Add(free);
            redItems.Add(friend);
            redItems.Add(msg);
            redItems.Add(setting);

            // Cached for its wheelBuildRoot, which OnClose and ClickMenu animate.
            sceneHome = SceneManager.Instance.GetScene((int)SceneType.Scene_HOME) as SceneHome;
            UIView.AddMouseClickEvent(menuSprite.gameObject, ClickMenu);
            AddChildMouseClickEvent("Sprite_InfoBg", OnShowPlayerInfoWindow);
            // The block sprite is active only in state 1, so these background click and drag
            // handlers only act on an open menu.
            UIView.AddMouseClickEvent(blockSprite.gameObject, OnClickBg);
            UIView.AddMouseDragEvent(blockSprite.gameObject, OnDragToWheel);
            // Every subscription here is removed in OnDestroy.
            NotificationManager.Instance.Subscribe("WINDOW_CLOSE_NOTICE", OnWindowClose);
            NotificationManager.Instance.Subscribe(NotificationType.SCFREEENERGY_FRIENDS, SCFreeEnergyFriends);
            NotificationManager.Instance.Subscribe("SCRedTips", SCRedTips);
            NotificationManager.Instance.Subscribe("SCUpdateRedTips", SCUpdateRedTips);
            NotificationManager.Instance.Subscribe(NotificationType.SCINVITE_THEREWARD, OnSCInviteTheReward);
            NotificationManager.Instance.Subscribe("SwitchMenu", SwitchMenu);
            // Registers the menu button with UIMenuManager under "btn_menu". Its callback toggles
            // the menu the same way a click does.
            UIPointData data = new UIPointData(menuSprite.gameObject, (o, e) => ClickMenu(), isUpdate: false);
            data.offset = new Vector3(50, 0);
            UIMenuManager.Singleton.AddUI("btn_menu", data);

            // The map item is registered the same way, under "btn_menu_map", but with isUpdate set
            // to true, unlike the menu button.
            UIPointData data1 = new UIPointData(map.ViewRoot, (o, e) => OnMap(), isUpdate: true);
            data1.offset = new Vector3(150, 0);
            UIMenuManager.Singleton.AddUI("btn_menu_map", data1);
        }

        /// <summary>
        /// An invite reward notice triggers a request for badge type 4, the friend button.
        /// </summary>
        void OnSCInviteTheReward(MessageObject eb)
        {
            RedTipsManager.Singleton.SendRedTipsMessage(4);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            NotificationManager.Instance.UnSubscribe("WINDOW_CLOSE_NOTICE", OnWindowClose);
            NotificationManager.Instance.UnSubscribe("SCRedTips", SCRedTips);
            NotificationManager.Instance.UnSubscribe("SCUpdateRedTips", SCUpdateRedTips);
            NotificationManager.Instance.UnSubscribe(NotificationType.SCFREEENERGY_FRIENDS, SCFreeEnergyFriends);
            NotificationManager.Instance.UnSubscribe(NotificationType.SCINVITE_THEREWARD, OnSCInviteTheReward);
            NotificationManager.Instance.UnSubscribe("SwitchMenu", SwitchMenu);
        }

        /// <summary>
        /// Full badge refresh: it applies every stored badge record and then updates the combined
        /// dot on the menu button.
        /// </summary>
        void SCRedTips(MessageObject eb)
        {
            InitRed();
            RefreshMenuRed();
        }

        /// <summary>
        /// The dot on the menu button shows when either RedTipsManager check reports a badge,
        /// server or local.
        /// </summary>
        void RefreshMenuRed()
        {
            bool isLocalRed = RedTipsManager.Singleton.IsMenuLocalRed();
            bool isRed = RedTipsManager.Singleton.IsMenuHaveRed();
            GameLogger.Log("isLocalRed=" + isLocalRed + "isRed" + isRed);
            sprite_Red.gameObject.SetActive(isRed || isLocalRed);
        }

        /// <summary>
        /// Applies a single badge update from the server. A null notice, or a payload of another
        /// type, is ignored.
        /// </summary>
        void SCUpdateRedTips(MessageObject eb)
        {
            if (eb == null)
                return;
            SCUpdateRedTips msg = eb.MsgValue as SCUpdateRedTips;
            if (msg == null)
                return;
            MRedTipsInfo mRedTipsInfo = msg.mRedTipInfos;
            RefreshMenuItemRed(mRedTipsInfo);
            RefreshMenuRed();

        }

        /// <summary>
        /// Applies one badge record to its button; types above 6 have no button here and are
        /// skipped. For type 4, the friend button, the Facebook platform shows the server count.
        /// Other platforms rebuild the local badges and show the local count stored under key 4.
        /// For example, type 2 with times 3 shows 3 on the map button.
        /// </summary>
        void RefreshMenuItemRed(MRedTipsInfo mRedTipsInfo)
        {

            int type = mRedTipsInfo.type;
            int times = mRedTipsInfo.times;
            if (type > 6)
            {
                return;
                
            }
            int platformType = PlatformManager.Instance.CurPlatform.GetPlatformType();
            if (type == 4)
            {
                if (platformType == LoginSDKType.Facebook)
                {
                    redItems[type - 1].ShowRed(times);
                    GameLogger.Log("facebook_INVITE_FRIENDS=" + times);
                }
                else
                {
                    RedTipsManager.Singleton.InitFaceMenuLocalRed();
                    Dictionary<int, int> dicLocalRedTips = RedTipsManager.Singleton.DicLocalRedTips;
                    // The indexer needs InitFaceMenuLocalRed to have put key 4 into the
                    // dictionary.
                    int num_InviteFriend = dicLocalRedTips[4];
                    GameLogger.Log("num_InviteFriend=" + num_InviteFriend);
                    redItems[type - 1].ShowRed(num_InviteFriend);
                }
            }
            else {
                redItems[type - 1].ShowRed(times);
            }
        }
        void InitRed()
        {
            // Records with type 6 or less are collected first, then each is applied through
            // RefreshMenuItemRed.
            List<MRedTipsInfo> mRedTipInfosAll = RedTipsModelLocator.Instance.mRedTipInfos;
            List<MRedTipsInfo> mRedTipInfos = new List<MRedTipsInfo>();
            foreach(MRedTipsInfo mRedTipInfo in mRedTipInfosAll)
            {
                if (mRedTipInfo.type <= 6)
                {
                    mRedTipInfos.Add(mRedTipInfo);
                }
            }
            foreach(MRedTipsInfo mRedTipsInfo in mRedTipInfos)
            {
                RefreshMenuItemRed(mRedTipsInfo);
            }
        }

        /// <summary>
        /// A free-energy friends notice triggers a request for badge type 3, the free energy
        /// button.
        /// </summary>
        void SCFreeEnergyFriends(MessageObject eb)
        {
            RedTipsManager.Singleton.SendRedTipsMessage(3);
        }

        protected override void OnShow()
        {
            // Captured before Open runs, because Open tweens this object. The player info window
            // is also created under it.
            parent = ViewRoot.transform.parent.gameObject;
            LocalPostion = new Vector3(menuPosX, 0, 0);
            // The panel starts each show in the closed position.
            Open(0);
            UpdatePlayerName();
            UpdatePlayerIcon();
            starNumLabel.text = PlayerModelLocator.Instance.starNum.ToString();
            engeryLabel.text = PlayerModelLocator.Instance.energy.ToString();
            // Here gold is formatted with SplitNum, while UpdateGold writes the plain number.
            goldLabel.text = DataUtils.SplitNum(PlayerModelLocator.Instance.totalGold);
            // Passing null applies the current VIP state: the marker, the portrait and the name
            // colour.
            OnVipChanged(null);
        }

        /// <summary>
        /// Each subscription here is removed in OnDetachEvent. Both gold fields feed one handler,
        /// which shows totalGold.
        /// </summary>
        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            PlayerModelLocator.Instance.Subscribe("monthCardInfo", OnVipChanged);
            PlayerModelLocator.Instance.Subscribe("charName", UpdatePlayerName);
            PlayerModelLocator.Instance.Subscribe("charIcon", UpdatePlayerIcon);
            PlayerModelLocator.Instance.Subscribe("energy", UpdateEnergy);
            PlayerModelLocator.Instance.Subscribe("starNum", UpdateStar);
            PlayerModelLocator.Instance.Subscribe("goldOfCharge", UpdateGold);
            PlayerModelLocator.Instance.Subscribe("goldOfGift", UpdateGold);
        }
        void UpdateGold(object value)
        {
            goldLabel.text = PlayerModelLocator.Instance.totalGold.ToString();
        }
        void UpdateStar(object value)
        {
            starNumLabel.text = PlayerModelLocator.Instance.starNum.ToString();
        }
        void UpdateEnergy(object value)
        {
            engeryLabel.text = PlayerModelLocator.Instance.energy.ToString();
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            PlayerModelLocator.Instance.UnSubscribe("monthCardInfo", OnVipChanged);
            PlayerModelLocator.Instance.UnSubscribe("charName", UpdatePlayerName);
            PlayerModelLocator.Instance.UnSubscribe("charIcon", UpdatePlayerIcon);
            PlayerModelLocator.Instance.UnSubscribe("energy", UpdateEnergy);
            PlayerModelLocator.Instance.UnSubscribe("starNum", UpdateStar);
            PlayerModelLocator.Instance.UnSubscribe("goldOfCharge", UpdateGold);
            PlayerModelLocator.Instance.UnSubscribe("goldOfGift", UpdateGold);
        }

        /// <summary>
        /// The null default lets OnShow call these directly, and they also serve as model
        /// callbacks.
        /// </summary>
        void UpdatePlayerName(object value = null)
        {
            // The name passes through GetNameByLength before it is displayed.
            playerNameLabel.text= RoleManager.Singleton.GetNameByLength(PlayerModelLocator.Instance.charName);
        }
        void UpdatePlayerIcon(object value = null)
        {
            vipSprite.gameObject.SetActive(PlayerModelLocator.Instance.vip);
            charImageItem.SetData(PlayerModelLocator.Instance.charIcon,string.Empty, PlayerModelLocator.Instance.vip, true);
        }
        /// <summary>
        /// Does the same marker and portrait update as UpdatePlayerIcon, then sets the name colour:
        /// red style for VIP, brown otherwise.
        /// </summary>
        void OnVipChanged(object value = null)
        {
            vipSprite.gameObject.SetActive(PlayerModelLocator.Instance.vip);
            charImageItem.SetData(PlayerModelLocator.Instance.charIcon, string.Empty, PlayerModelLocator.Instance.vip, true);
            if (PlayerModelLocator.Instance.vip)
            {
                uiplus.Color = CSS.Styles.LABEL_RED_STYLE;
            }
            else
            {
                uiplus.Color = CSS.Styles.LABEL_BROWN_STYLE;
            }
        }
        /// <summary>
        /// Any window-close notice puts the panel back in state 1, menu open.
        /// </summary>
        void OnWindowClose(MessageObject eb)
        {
            Open(1);
        }
        /// <summary>
        /// The first click creates the info window under the same parent as this menu, one render
        /// layer above, and places it to the left. Later clicks only show it again, then Open(2)
        /// slides the parent. With a screen width of 1280: playerInfoPosX = -520 - 32 - 640 = -1192
        /// and playerMovePosx = 1192 + 640 = 1832. After the move the window sits at -1192 + 1832 =
        /// 640, half the screen width.
        /// </summary>
        void OnShowPlayerInfoWindow(object sender, System.EventArgs e)
        {
            if (playerInfo == null)
            {
                playerInfo = new WindowPlayerInfo();
                playerInfo.Show(ViewRoot.transform.parent);
                playerInfo.SetLayer(playerInfo.ParnetRenderQueue + 1);
                int width = LayerManager.Instance.ScreenWidth;
                playerInfoPosX = -menuMovePosX - 32 - width / 2;
                playerMovePosx = -playerInfoPosX + width / 2;
                playerInfo.LocalPostion = new Vector3(playerInfoPosX, 0);
            }
            else
            {
                playerInfo.Show();
            }
            Open(2);
        }

        /// <summary>
        /// Closes the menu and switches to the home scene if another scene is current. The wheel
        /// state is started only when it is not already running.
        /// </summary>
        void OnPlay()
        {
            OnClose();
            if (SceneManager.Instance.CurrentScene != (int)SceneType.Scene_HOME)
                SceneManager.Instance.CurrentScene = (int)SceneType.Scene_HOME;
            if (HomeState.HomeState.CurrentType != HomeState.HomeState.HomeStateType.HOME_WHEEL)
            {
                HomeState.HomeState.Run(HomeState.HomeState.HomeStateType.HOME_WHEEL);
            }
        }

        /// <summary>
        /// Works like OnPlay but for the build state, which is run with an extra argument of 1.
        /// </summary>
        void OnBuild()
        {
            OnClose();
            if (SceneManager.Instance.CurrentScene != (int)SceneType.Scene_HOME)
                SceneManager.Instance.CurrentScene = (int)SceneType.Scene_HOME;
            if (HomeState.HomeState.CurrentType != HomeState.HomeState.HomeStateType.HOME_BUILD)
            {
                HomeState.HomeState.Run(HomeState.HomeState.HomeStateType.HOME_BUILD, 1);
            }
        }

        /// <summary>
        /// Opens the map, hides the menu on the main face UI, then closes this panel.
        /// </summary>
        void OnMap()
        {
            FuncOpenManager.Singleton.OpenMap();
            FaceHome faceHome = FaceUIManager.Instance.GetUIElement((int)FaceUIType.MAIN_FACE) as FaceHome;
            faceHome.ShowMenu(false);
            OnClose();
        }

        /// <summary>
        /// Store, setting, bad rank and rank open windows by numeric id. Store and setting leave
        /// the panel open.
        /// </summary>
        void OnStore()
        {
            WindowManager.ShowWindow(2001);
        }

        /// <summary>
        /// Free energy leaves the panel open.
        /// </summary>
        void OnFree()
        {
            FuncOpenManager.Singleton.OpenFreeEnergy();
        }

        /// <summary>
        /// The clicked flag is set before the platform check.
        /// </summary>
        void OnFriend()
        {

            int platformType = PlatformManager.Instance.CurPlatform.GetPlatformType();
            RedTipsManager.Singleton.SetFirstLocalActivityRedClicked(4);

            // Off platform 3, the local badge is cleared only when the server count for type 4 is
            // zero. A nonzero count leaves the badge as it is.
            if (platformType != LoginSDKType.Facebook)
            {
                MRedTipsInfo mInfo = RedTipsManager.Singleton.GetMRedTipsInfoByType(4);
                // A missing record counts as zero, so it also clears the badge.
                int times = mInfo != null ? mInfo.times : 0;
                if (times == 0)
                {
                    // Entry 3 is the friend button, badge type 4.
                    redItems[3].ShowRed(0);
                    RefreshMenuRed();
                }
            }
           FuncOpenManager.Singleton.OpenFriends();
        }

        void OnBad()
        {
            WindowManager.ShowWindow(1901);
            OnClose();
        }

        void OnRank()
        {
            WindowManager.ShowWindow(1801);
            OnClose();
        }
        /// <summary>
        /// Sends a message request to the server instead of opening a window, then closes the
        /// panel.
        /// </summary>
        void OnMsg()
        {
            NetManager.SendMessage(new CSReqMessage());
            OnClose();
        }

        void OnSetting()
        {
            WindowManager.ShowWindow(1501);
            // Opening settings also triggers a request for badge type 6, the setting button.
            RedTipsManager.Singleton.SendRedTipsMessage(6);
        }

        /// <summary>
        /// Returns to state 0. If the home scene has a wheel build root, its move animation plays
        /// with the flag set to true, the opposite of the opening path in ClickMenu.
        /// </summary>
        void OnClose()
        {
            Open(0);
            if (sceneHome.wheelBuildRoot)
            {
                MoveManager.Singleton.PlayAnimation(sceneHome.wheelBuildRoot, "WheelBuild_Move", true, null, WrapMode.Once, true);
            }
        }

        /// <summary>
        /// A background click closes the menu and lets GuideManager check for its play or build
        /// guide.
        /// </summary>
        void OnClickBg(object sender, System.EventArgs e)
        {
            OnClose();
            GuideManager.Singleton.CheckPlayOrBuildGuide();
        }

        /// <summary>
        /// Only a leftward drag, with an x delta below -0.1, closes the menu; other drags are
        /// ignored.
        /// </summary>
        void OnDragToWheel(object sender, System.EventArgs e)
        {
            DragEvent de = e as DragEvent;
            if (de.mDelta.x < -0.1)
            {
                OnClose();
                GuideManager.Singleton.CheckPlayOrBuildGuide();
            }
        }

        /// <summary>
        /// A notice-driven toggle that behaves the same as clicking the menu button.
        /// </summary>
        private void SwitchMenu(MessageObject eb)
        {
            ClickMenu();
        }

        /// <summary>
        /// Toggles between closed and open; in state 2, player info, it does nothing. Opening also
        /// plays the wheel build animation and clears all windows through WindowManager.
        /// </summary>
        private void ClickMenu(object sender = null, System.EventArgs e = null)
        {
            if (currentState == 0)
            {
                Open(1);
                if (sceneHome.wheelBuildRoot)
                {
                    MoveManager.Singleton.PlayAnimation(sceneHome.wheelBuildRoot, "WheelBuild_Move", false, null, WrapMode.Once, true);
                }
                WindowManager.ClearAllWindow();
            }
            else if (currentState == 1)
            {
                OnClose();
                GuideManager.Singleton.CheckPlayOrBuildGuide();
            }
        }

        /// <summary>
        /// Moves the parent to the state's local x over 0.4 s and records the state. The block
        /// sprite is hidden first and shown again only for state 1, so it catches no clicks or
        /// drags in states 0 and 2. State 0 returns to x 0, state 1 goes to menuMovePosX (520) and
        /// state 2 to playerMovePosx. Any other state adds no position or time.
        /// </summary>
        void Open(int state)
        {
            blockSprite.gameObject.SetActive(false);
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            if (state == 0)
            {
                ht.Add("position", new Vector3(0, 0, 0));
                ht.Add("time", 0.4f);
                playerInfoSprite.width = 557;
            }
            else if (state == 1)
            {
                ht.Add("position", new Vector3(menuMovePosX, 0, 0));
                ht.Add("time", 0.4f);
                blockSprite.gameObject.SetActive(true);
                playerInfoSprite.width = 572;

            }
            else if (state == 2)
            {
                ht.Add("position", new Vector3(playerMovePosx, 0, 0));
                ht.Add("time", 0.4f);
            }
            // These keys apply to every state: local-space movement and the ease type.
            ht.Add("islocal", true);
            ht.Add("EaseType", iTween.EaseType.easeInQuad);
            iTween.MoveTo(parent, ht);
            // The state is set as soon as the tween starts, so IsCloseState and ClickMenu see the
            // new state before the move ends.
            currentState = state;
        }
    }
}
