/*
 * Drives the home screen's activity column. A gift-box button folds out the icons of open
 * activities and shows red dots on them and on the box. Opening sends CSAllActivity, and the
 * SCAllActivity reply runs UpdateState. UpdateState decides from the server activity list and the
 * notice state which icons show, then ShowButtons staggers them in. Red dots merge two sources:
 * locally stored values read through RedTipsManager, and server red-tip entries, which
 * SCUpdateRedTips also pushes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Home
{
    /// <summary>
    /// 活动图标列表的窗口
    /// </summary>
    class ContentActivity : UIWindow
    {
        private IconButton serviceBtn;
        /// <summary>
        /// Parent of the icon column; its position depends on isShowService.
        /// </summary>
        private GameObject activityRoot;
        private IconButton boxBtn;
        private UISprite bgSprite;

        private TweenAlpha bgTweenAlpha;

        /// <summary>
        /// Icons keyed by activity type, the number matched against MActivityInfo.type in
        /// UpdateState.
        /// </summary>
        private Dictionary<int, UIActivityItem> itemDict;
        /// <summary>
        /// Whether each icon shows on the next fold-out. It holds the same keys as itemDict, which
        /// ShowButtons relies on when it indexes itemDict with them.
        /// </summary>
        private Dictionary<int, bool> stateDict;

        /// <summary>
        /// The same icon objects as itemDict, keyed instead by red-tip type 7 to 15, so a red-tip
        /// entry can find its icon.
        /// </summary>
        private Dictionary<int, UIActivityItem> redItemDict;

        private UISprite sprite_TopRed;

        private UIGrid grid;

        /// <summary>
        /// True while the column is folded out, or while it waits for the server reply that will
        /// fold it out.
        /// </summary>
        private bool isOpenState = false;
        /// <summary>
        /// Set during fold-out and fold-in animations. Box and icon clicks are ignored while it is
        /// set.
        /// </summary>
        private bool isPlayAnim = false;
        /// <summary>
        /// Starts true, so OnInitComponents moves the icons down 87 units and shows the service
        /// button.
        /// </summary>
        private bool isShowService = true;

        public ContentActivity(GameObject obj)
        {
            ViewRoot = obj;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            serviceBtn = this.FindChildComponent<IconButton>("IconButton_Service");
            activityRoot = FindChild("Activitys");
            boxBtn = this.FindChildComponent<IconButton>("IconButton_GiftBox");
            MoveManager.Singleton.AddGalssBtnTween(boxBtn.gameObject);

            grid = this.FindChildComponent<UIGrid>("Grid");

            itemDict = new Dictionary<int, UIActivityItem>();
            redItemDict = new Dictionary<int, UIActivityItem>();
            stateDict = new Dictionary<int, bool>();
            UIActivityItem uiSign = new UIActivityItem(grid.transform, "icon_friend");
            UIActivityItem uiLoginReward = new UIActivityItem(grid.transform, "icon_reward");
            UIActivityItem uiDailyTask = new UIActivityItem(grid.transform, "icon_dairy");
            UIActivityItem uiLimitShop = new UIActivityItem(grid.transform, "icon_sale");
            UIActivityItem uiLuckWheel = new UIActivityItem(grid.transform, "icon_paly");
            UIActivityItem uiFireKing = new UIActivityItem(grid.transform, "icon_cannon");
            UIActivityItem uiCharge = new UIActivityItem(grid.transform, "icon_bonus");
            UIActivityItem uiPiecePuzzle = new UIActivityItem(grid.transform, "icon_pt");
            UIActivityItem uiNotice = new UIActivityItem(grid.transform, "icon_notice");

            itemDict.Add(5, uiSign);//签到
            itemDict.Add(1002, uiLoginReward);//登陆奖励
            itemDict.Add(1001, uiDailyTask);//日常任务
            itemDict.Add(3, uiLimitShop);//限时商店
            itemDict.Add(4, uiLuckWheel);//幸运转盘
            itemDict.Add(1, uiFireKing);//炮王
            itemDict.Add(2, uiCharge);//充值奖励
            itemDict.Add(6, uiPiecePuzzle);//碎片拼图
            itemDict.Add(1003, uiNotice);//游戏公告

            redItemDict.Add(8, uiSign);//签到
            redItemDict.Add(7, uiLoginReward);//登陆奖励
            redItemDict.Add(9, uiLuckWheel);//幸运转盘
            redItemDict.Add(10, uiFireKing);//炮王
            redItemDict.Add(11, uiCharge);//充值奖励
            redItemDict.Add(12, uiLimitShop);//限时商店
            redItemDict.Add(13, uiDailyTask);//日常任务
            redItemDict.Add(14, uiNotice);//游戏公告
            redItemDict.Add(15, uiPiecePuzzle);//碎片拼图
            // Every icon starts as shown; UpdateState narrows this once the activity list arrives.
            foreach (var item in itemDict.Keys)
            {
                stateDict.Add(item, true);
            }

            bgSprite = this.FindChildComponent<UISprite>("Sprite_Bg");
            bgTweenAlpha = bgSprite.GetComponent<TweenAlpha>();
            sprite_TopRed = this.FindChildComponent<UISprite>("Sprite_TopRed");
            //新注册按钮事件
            AddMouseClickEvent(itemDict[5].ViewRoot, OnClickRequest);
            AddMouseClickEvent(itemDict[1002].ViewRoot, OnClickLoginReward);
            AddMouseClickEvent(itemDict[1001].ViewRoot, OnClickTask);
            AddMouseClickEvent(itemDict[3].ViewRoot, OnClickLimitShop);
            AddMouseClickEvent(itemDict[4].ViewRoot, OnClickLuckWheel);
            AddMouseClickEvent(itemDict[1].ViewRoot, OnClickFireKing);
            AddMouseClickEvent(itemDict[2].ViewRoot, OnClickCharge);
            AddMouseClickEvent(itemDict[6].ViewRoot, OnClickPiecePuzzle);
            AddMouseClickEvent(itemDict[1003].ViewRoot, OnClickNotice);

            AddMouseClickEvent(boxBtn.gameObject, OnClickBox);
            AddMouseClickEvent(serviceBtn.gameObject, OnClickService);

            // Both handlers stay subscribed for the window's lifetime and are removed in
            // OnDestroy.
            NotificationManager.Instance.Subscribe("SCUpdateRedTips", SCUpdateRedTips);
            NotificationManager.Instance.Subscribe("SCAllActivity", SCAllActivity);

            if (isShowService)
            {
                activityRoot.transform.localPosition = new Vector3(0, -87);
                serviceBtn.gameObject.SetActive(true);
            }
            else
            {
                activityRoot.transform.localPosition = Vector3.zero;
                serviceBtn.gameObject.SetActive(false);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            NotificationManager.Instance.UnSubscribe("SCUpdateRedTips", SCUpdateRedTips);
            NotificationManager.Instance.UnSubscribe("SCAllActivity", SCAllActivity);
        }

        protected override void OnShow()
        {
            base.OnShow();
            bgSprite.gameObject.SetActive(false);
            int[] keys = itemDict.Keys.ToArray();
            foreach (var key in keys)
            {
                // Each show starts folded in with all icons hidden; only a box click unfolds them.
                itemDict[key].IsActive = false;
            }
            isOpenState = false;
            // Local values are applied first. Server entries then overwrite icons where
            // InitActivityRed allows it.
            InitRedLocalTips();
            InitActivityRed();
            RefreshActivityRed();
        }

        private void InitActivityRed()
        {
            //初始化红点缓存
            RedTipsManager.Singleton.InitLocalRedTipsDic();
            // 本地缓存的时间戳
            Dictionary<int, int> dicLocalTimeRedTips = RedTipsManager.Singleton.DicLocalRedTips;
            // These indexers need InitLocalRedTipsDic to have filled keys 10, 11, 13 and 15; a
            // missing key throws KeyNotFoundException.
            int timeFireKing = dicLocalTimeRedTips[10];
            int timeCharge = dicLocalTimeRedTips[11];
            int timeDailyTask = dicLocalTimeRedTips[13];
            int timePiecePuzzle = dicLocalTimeRedTips[15];
            //当天数据红点
            List<MRedTipsInfo> listRedTipsInfo = Message.ModelLocator.RedTipsModelLocator.Instance.mRedTipInfos;
            List<MRedTipsInfo> offlineRedTipsInfoList = new List<MRedTipsInfo>();
            foreach (var mRedTipsInfo in listRedTipsInfo)
            {
                // Only red-tip types 7 and above map to icons in redItemDict.
                if (mRedTipsInfo.type >= 7)
                    offlineRedTipsInfoList.Add(mRedTipsInfo);
            }
            foreach (var mRedTipsInfo in offlineRedTipsInfoList)
            {
                //不是当天时间就不显示时间红点提示
                if (mRedTipsInfo.type == 10)
                {
                    if (timeFireKing == 0)
                        RefreshActivityItemRed(mRedTipsInfo);
                    continue;
                }
                if (mRedTipsInfo.type == 11)
                {
                    if (timeCharge == 0)
                        RefreshActivityItemRed(mRedTipsInfo);
                    continue;
                }
                if (mRedTipsInfo.type == 13)
                {
                    if (timeDailyTask == 0)
                        RefreshActivityItemRed(mRedTipsInfo);
                    continue;
                }
                if (mRedTipsInfo.type == 15)
                {
                    if (timePiecePuzzle == 0)
                        RefreshActivityItemRed(mRedTipsInfo);
                    continue;
                }
                // Type 12 comes only from the local value set in InitRedLocalTips.
                if (mRedTipsInfo.type == 12)
                    continue;
                // Other types of 7 or above take the server count directly; a type with no icon is
                // dropped by RefreshActivityItemRed.
                RefreshActivityItemRed(mRedTipsInfo);
            }
        }

        /// <summary>
        /// Applies one pushed red-tip entry to its icon, then recomputes the box dot.
        /// </summary>
        private void SCUpdateRedTips(MessageObject eb)
        {
            if (eb == null)
                return;
            // Ignores messages whose payload is not an SCUpdateRedTips.
            var bb = eb.MsgValue as SCUpdateRedTips;
            if (bb == null)
                return;
            //红点信息
            MRedTipsInfo mRedTipsInfo = bb.mRedTipInfos;
            RefreshActivityItemRed(mRedTipsInfo);
            RefreshActivityRed();
        }

        /// <summary>
        /// Reads the five local values without changing any icon.
        /// </summary>
        private bool IsRedLocalRedTips()
        {
            //初始化红点缓存
            RedTipsManager.Singleton.InitLocalRedTipsDic();
            // 本地缓存的时间戳
            Dictionary<int, int> dicLocalTimeRedTips = RedTipsManager.Singleton.DicLocalRedTips;
            //限时购买红点
            int num_limitBuy = dicLocalTimeRedTips[12];
            //任务红点
            int num_task = dicLocalTimeRedTips[13];
            //活动红点
            int num_attack = dicLocalTimeRedTips[10];
            //充值红点
            int num_recharge = dicLocalTimeRedTips[11];
            //拼图红点
            int num_puzzle = dicLocalTimeRedTips[15];

            GameLogger.Log("num_limitBuy=" + num_limitBuy + "num_task" + num_task + "num_attack" + num_attack + "num_recharge" + num_recharge + "num_puzzle" + num_puzzle);
            // The box counts as red when the sum of the five values is positive, e.g. 0 + 0 + 2 +
            // 0 + 0 gives true.
            bool isRed = num_limitBuy + num_task + num_attack + num_recharge + num_puzzle > 0;
            return isRed;

        }

        /// <summary>
        /// Sets icons 12, 13, 10, 11 and 15 straight from the local values. A value of 0 clears a
        /// dot here that InitActivityRed may set again from the server.
        /// </summary>
        private void InitRedLocalTips()
        {
            //初始化红点缓存
            RedTipsManager.Singleton.InitLocalRedTipsDic();
            // 本地缓存的时间戳
            Dictionary<int, int> dicLocalTimeRedTips = RedTipsManager.Singleton.DicLocalRedTips;
            //限时购买红点
            int num_limitBuy = dicLocalTimeRedTips[12];
            //任务红点
            int num_task = dicLocalTimeRedTips[13];
            //活动红点
            int num_attack = dicLocalTimeRedTips[10];
            //充值红点
            int num_recharge = dicLocalTimeRedTips[11];
            //拼图红点
            int num_puzzle = dicLocalTimeRedTips[15];
            //限时商店
            redItemDict[12].SetRed(num_limitBuy);
            //日常任务
            redItemDict[13].SetRed(num_task);
            //炮王
            redItemDict[10].SetRed(num_attack);
            //充值奖励
            redItemDict[11].SetRed(num_recharge);
            //拼图
            redItemDict[15].SetRed(num_puzzle);
           
        }

        private void RefreshActivityRed()
        {
            bool isRedLocLocalRedTips = IsRedLocalRedTips();
            bool isRedNum = RedTipsManager.Singleton.IsActivityHaveRed();
            // Same as isRedNum || isRedLocLocalRedTips: the box dot shows when either the server
            // or the local store reports red.
            sprite_TopRed.gameObject.SetActive(isRedNum ? isRedNum : isRedLocLocalRedTips);
        }

        private void RefreshActivityItemRed(MRedTipsInfo mRedTipsInfo)
        {
            int type = mRedTipsInfo.type;
            int times = mRedTipsInfo.times;
            // A red-tip type with no icon is ignored; times is used as the dot count.
            if (redItemDict.ContainsKey(type))
            {
                redItemDict[type].SetRed(times);
            }
        }

        private void SCAllActivity(MessageObject eb)
        {
            // UpdateState runs first so that ShowButtons, reached from it while the box is open,
            // sees the new visibility. The red dots are then rebuilt in the same order as in
            // OnShow.
            UpdateState();
            InitRedLocalTips();
            InitActivityRed();
            RefreshActivityRed();
        }

        private void UpdateState()
        {
            foreach (MActivityInfo info in Message.ModelLocator.ActivityModelLocator.Singleton.ActivityInfos)
            {
                // Example: state 1, isCanJoin true, startTime 1000, endTime 91000 and server time
                // 1000 give true. The clock then gets (91000 - 1000) / 1000 = 90.
                bool state = info.state != 0 && info.isCanJoin && (info.startTime <= TimeUtils.GetServerTimeStampNow && TimeUtils.GetServerTimeStampNow <= info.endTime);
                string name = "Clock_Activity" + info.type;
                if (state)
                {
                    float time = (info.endTime - TimeUtils.GetServerTimeStampNow) / 1000f;
                    TimerClock timer = TimerManager.Instance.Add(name, time, -1, 1, 1000);
                    // Removing the handler before adding it keeps a single UpdateState
                    // subscription even if the same clock object comes back on a later refresh.
                    timer.OnComplete -= UpdateState;
                    timer.OnComplete += UpdateState;
                }
                else
                {
                    // An activity that is closed or outside its time window loses its clock.
                    TimerManager.Instance.Remove(name);
                }
                // An activity type with no icon is skipped.
                if (stateDict.ContainsKey(info.type))
                {
                    stateDict[info.type] = state;
                }
            }
            MRedTipsInfo mNoticeRedTipsInfo = RedTipsManager.Singleton.GetMRedTipsInfoByType(14);
            // The notice icon shows when a notice exists or the server red-tip entry of type 14
            // has a positive count.
            bool isRed = Message.ModelLocator.NoticeModelLocator.Singleton.HaveNotice || (mNoticeRedTipsInfo != null && mNoticeRedTipsInfo.times > 0);
            stateDict[1003] = isRed;

            // A refresh while folded out redraws the column; while folded in, only the states
            // change.
            if (isOpenState)
            {
                ShowButtons();
            }

        }

        private void OnClickBox(object sender, EventArgs e)
        {
            if (isPlayAnim)
            {
                return;
            }
            // Opening does not show icons yet. It asks for the activity list, and ShowButtons runs
            // later from SCAllActivity through UpdateState.
            isOpenState = !isOpenState;
            if (isOpenState)//点开
            {
                NetManager.SendMessage(new CSAllActivity());
                WindowManager.ClearAllWindow();
            }
            else//点击关闭
            {
                HideButtons();
            }
            GuideManager.Singleton.CheckPlayOrBuildGuide();
        }
        //登陆奖励
        private void OnClickLoginReward(object sender, EventArgs e)
        {
            if (isPlayAnim)
            {
                return;
            }

            // Each icon handler opens its window and folds the column in. HideButtons sets
            // isPlayAnim, so more clicks during fold-in are ignored.
            WindowManager.ShowWindow(2201, null, null, 0);
            HideButtons();
        }
        //签到
        private void OnClickRequest(object sender, EventArgs e)
        {
            if (isPlayAnim)
            {
                return;
            }


            WindowManager.ShowWindow(2401, null, null, 0);
            HideButtons();
        }
        //日常任务
        private void OnClickTask(object sender, EventArgs e)
        {
            if (isPlayAnim)
            {
                return;
            }


            WindowManager.ShowWindow(2301, null, null, 0);
            HideButtons();
            //清除本地缓存时间戳，写入指定红点时间
            RedTipsManager.Singleton.SetFirstLocalActivityRedClicked(13);
            // The icon dot is cleared only when the server entry has no count left; otherwise the
            // server dot stays.
            var redTipsInfo = RedTipsManager.Singleton.GetMRedTipsInfoByType(13);
            // A missing type 13 red-dot entry counts as zero.
            int times = redTipsInfo != null ? redTipsInfo.times : 0;
            if (times == 0)//没有必要再刷新UI，后台下一次也没有
            {
                redItemDict[13].SetRed(0);
                RefreshActivityRed();
            }
        }
        //限时商店
        private void OnClickLimitShop(object sender, EventArgs e)
        {
            if (isPlayAnim)
            {
                return;
            }

            WindowManager.ShowWindow(2501, null, null, 0);
            HideButtons();

            //清除本地缓存时间戳，写入指定红点时间
            RedTipsManager.Singleton.SetFirstLocalActivityRedClicked(12);
            // Unlike the other icons, the limit shop dot is cleared without checking the server
            // entry.
            redItemDict[12].SetRed(0);
            RefreshActivityRed();
        }
        //幸运转盘
        private void OnClickLuckWheel(object sender, EventArgs e)
        {
            if (isPlayAnim)
            {
                return;
            }

            WindowManager.ShowWindow(2601, null, null, 0);
            HideButtons();
        }
        //炮王
        private void OnClickFireKing(object sender, EventArgs e)
        {
            if (isPlayAnim)
            {
                return;
            }

            WindowManager.ShowWindow(2701, null, null, 0);
            HideButtons();
            //清除本地缓存时间戳，写入指定红点时间
            RedTipsManager.Singleton.SetFirstLocalActivityRedClicked(10);
            var redTipsInfo = RedTipsManager.Singleton.GetMRedTipsInfoByType(10);
            int times = redTipsInfo != null ? redTipsInfo.times : 0;
            if (times == 0)//没有必要再刷新UI，后台下一次也没有
            {
                redItemDict[10].SetRed(0);
                RefreshActivityRed();
            }
        }
        //充值奖励
        private void OnClickCharge(object sender, EventArgs e)
        {
            if (isPlayAnim)
            {
                return;
            }

            WindowManager.ShowWindow(2901, null, null, 0);
            HideButtons();
            //清除本地缓存时间戳，写入指定红点时间
            RedTipsManager.Singleton.SetFirstLocalActivityRedClicked(11);
            var redTipsInfo = RedTipsManager.Singleton.GetMRedTipsInfoByType(11);
            int times = redTipsInfo != null ? redTipsInfo.times : 0;
            if (times == 0)//没有必要再刷新UI，后台下一次也没有
            {
                redItemDict[11].SetRed(0);
                RefreshActivityRed();
            }
        }
        //游戏公告
        private void OnClickNotice(object sender, EventArgs e)
        {
            if (isPlayAnim)
            {
                return;
            }
            // The notice view opens only when a notice exists, but the CSNotice request with the
            // stored version is sent on every click.
            if (Message.ModelLocator.NoticeModelLocator.Singleton.HaveNotice)
            {
                WindowManager.ToggleView(3501, null);
            }
            CSNotice csNotice = new CSNotice();
            csNotice.version = Message.ModelLocator.NoticeModelLocator.Singleton.Version;
            NetManager.SendMessage(csNotice);
            HideButtons();
            //清除本地缓存时间戳，写入指定红点时间
            RedTipsManager.Singleton.SetFirstLocalActivityRedClicked(14);
            RedTipsManager.Singleton.SetRedTipTimes(14, 0);        //标记为已读，后台不会再给相同版本红点
            redItemDict[14].SetRed(0);
            RefreshActivityRed();
        }
        //碎片拼图
        private void OnClickPiecePuzzle(object sender, EventArgs e)
        {
            if (isPlayAnim)
            {
                return;
            }

            WindowManager.ShowWindow(4001, null, null, 0);
            HideButtons();
            //清除本地缓存时间戳，写入指定红点时间
            RedTipsManager.Singleton.SetFirstLocalActivityRedClicked(15);
            var redTipsInfo = RedTipsManager.Singleton.GetMRedTipsInfoByType(15);
            int times = redTipsInfo != null ? redTipsInfo.times : 0;
            if (times == 0)//没有必要再刷新UI，后台下一次也没有
            {
                redItemDict[15].SetRed(0);
                RefreshActivityRed();
            }
        }

        private void ShowButtons()
        {
            isOpenState = true;
            isPlayAnim = true;
            // The first icon appears once the background fade-in has run for its full duration.
            float time = bgTweenAlpha.duration;
            int i = 0;
            int count = itemDict.Count;
            foreach (int key in stateDict.Keys)
            {
                UIActivityItem item = itemDict[key];
                if (stateDict[key])
                {
                    ShowOne(item, time, i);
                    i++;
                    // Example with fade duration d and three shown icons: they appear at d, d +
                    // 0.1 and d + 0.2, and time ends at d + 0.3, when isPlayAnim clears. With all
                    // nine shown, the ninth icon leaves time at d + 0.8.
                    if (i < count) { time += 0.1f; }
                }
                else
                {
                    item.IsActive = false;
                }
            }

            // With no open activity, the box closes again and nothing is drawn.
            if (i <= 0)
            {
                isOpenState = false;
                isPlayAnim = false;
                return;
            }
			
			
            bgSprite.gameObject.SetActive(true);
            bgTweenAlpha.tweenFactor = 0;
            bgTweenAlpha.enabled = true;
            bgTweenAlpha.PlayForward();

            // The background grows 92 per extra icon from a base of 150, e.g. 3 icons give 150 +
            // 92 * 2 = 334.
            bgSprite.height = 150 + 92 * (i - 1);

            GameUtils.DelayExcute(time,
            () =>
            {
                isPlayAnim = false;
            });
        }

        private void ShowOne(UIActivityItem item, float time, int showIndex)
        {
            GameUtils.DelayExcute(time,
            () =>
            {
                item.IsActive = true;
                item.ShowAnim();
                // showIndex picks the slot, so hidden icons leave no gaps; each shown icon sits
                // one grid cell below the previous one.
                item.LocalPostion = new Vector3(0, -showIndex * grid.cellHeight);
            });

        }

        /// <summary>
        /// Icons fold away at once, the background fades out after 0.3 seconds, and isPlayAnim
        /// clears when that fade ends, e.g. at 0.5 seconds for a 0.2-second tween.
        /// </summary>
        private void HideButtons()
        {
            isOpenState = false;
            isPlayAnim = true;
            int[] childKeys = itemDict.Keys.ToArray();
            foreach (int key in childKeys)
            {
                if (itemDict[key].IsActive)
                {
                    itemDict[key].HideAnim();
                }
            }
            float time = 0.3f;
            GameUtils.DelayExcute(time,
            () =>
            {
                bgTweenAlpha.tweenFactor = 1;
                bgTweenAlpha.enabled = true;
                bgTweenAlpha.PlayReverse();
            });
            time += bgTweenAlpha.duration;
            GameUtils.DelayExcute(time,
            () =>
            {
                bgSprite.gameObject.SetActive(false);
                isPlayAnim = false;
            });
        }

        /// <summary>
        /// Not guarded by isPlayAnim, so the service view can be toggled during animations.
        /// </summary>
        private void OnClickService(object sender, EventArgs e)
        {
            WindowManager.ToggleView(1503, null);
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Removes the clock that UpdateState may have created for each listed activity,
            // whether or not one exists.
            if (Message.ModelLocator.ActivityModelLocator.Singleton.ActivityInfos != null)
            {
                foreach (MActivityInfo info in Message.ModelLocator.ActivityModelLocator.Singleton.ActivityInfos)
                {
                    string name = "Clock_Activity" + info.type;
                    TimerManager.Instance.Remove(name);
                }
            }
        }

    }
}
