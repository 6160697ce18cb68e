/*
 * Drives the piggy-bank panel on the planet map. It fills the per-day and capacity labels,
 * animates the stored-coin count up towards capacity and enables the collect button once enough
 * coins are held. InitPigBankData is the entry point; it gates the panel on island id and then
 * calls UpDataCountNum, which starts a delayed tween whose per-step callback updates the label,
 * progress bar and button together. Collecting sends a request, and the SCCollectGoldSucceed
 * notification resets the bar to zero and restarts the tween. The isHaveLoad flag is shared
 * between the button refresh and the success handler so the button effect is loaded once per fill.
 */
using Assets.Scripts.Core.Audio;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using System;
using UnityEngine;
using MessageObject = Assets.Scripts.Core.Manager.MessageObject;

namespace Assets.Scripts.Game.Moudles.Planet
{
    internal class PiggyBankContent : UIWindow
    {
        /// <summary>
        /// 存钱罐里的金币数
        /// </summary>
        private UILabel label_Bank;

        /// <summary>
        /// 每天获取金币多少
        /// </summary>
        private UILabel label_MoneyPerDay;

        /// <summary>
        /// 存钱罐最多
        /// </summary>
        private UILabel label_MoneyLimit;

        /// <summary>
        /// 锁按钮
        /// </summary>
        private IconButton iconButton_Lock;

        /// <summary>
        /// 存钱进度条
        /// </summary>
        private UIProgressBar uIProgressBar_PigBank;

        /// <summary>
        /// 领取部分
        /// </summary>
        private Transform getContentTransform;

        /// <summary>
        /// 矿工描述
        /// </summary>
        private UILabel label_MinerDes;

        /// <summary>
        /// 收取按钮动画
        /// </summary>
        private Animation btn_SwtichAnim;

        /// <summary>
        /// 资源不足图
        /// </summary>
        private UISprite sprite_NoMoney;

        /// <summary>
        /// 背景NGUIEffect
        /// </summary>
        private UIEffect uiEffect;

        /// <summary>
        /// Highlight effect on the collect button. RefreshColectBtnStatus loads it only while
        /// isHaveLoad is false, and SCCollectGoldSucceed destroys it and clears the flag so it
        /// loads again the next time the button turns on.
        /// </summary>
        private UIEffect collectEffect;

        /// <summary>
        /// 默认开启矿工等级最少为3
        /// </summary>
        private int OpenMinerLevel = 3;

        /// <summary>
        /// 主ui界面
        /// </summary>
        private Home.FaceHome faceHome;

        /// <summary>
        /// 只加载一次
        /// </summary>
        private bool isHaveLoad = false;

        public PiggyBankContent(GameObject go)
        {
            ViewRoot = go;
        }

        /// <summary>
        /// Resolves the child widgets and hides the collect section until InitPigBankData decides
        /// whether the island is open. It also subscribes to the collect-success notification,
        /// which OnDestroy must unsubscribe.
        /// </summary>
        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            label_Bank = FindChildComponent<UILabel>("Label_Bank");

            label_MoneyPerDay = FindChildComponent<UILabel>("Label_MoneyPerDay");

            label_MoneyLimit = FindChildComponent<UILabel>("Label_MoneyLimit");

            iconButton_Lock = FindChildComponent<IconButton>("IconButton_Lock");

            uIProgressBar_PigBank = FindChildComponent<UIProgressBar>("UIProgressBar_PigBank");

            getContentTransform = FindChildComponent<Transform>("GetContent");
            getContentTransform.gameObject.SetActive(false);

            label_MinerDes = FindChildComponent<UILabel>("Label_MinerDes");
            label_MinerDes.text = Lang.GetValue(MoudleName.island, "openDes");

            btn_SwtichAnim = FindChildComponent<Animation>("Btn_Swtich");

            sprite_NoMoney = FindChildComponent<UISprite>("Sprite_NoMoney");

            // This runs before collectEffect is constructed below. It is only correct because
            // passing false never touches collectEffect; passing true here would use the field
            // while it is still null.
            RefreshColectBtnStatus(false);

            UIView.AddMouseClickEvent(btn_SwtichAnim.gameObject, OnCollect);
            AddChildMouseClickEvent("IconButton_Lock", OnLockTipClick);

            uiEffect = new UIEffect(FindChild("UIEffect").transform);
            collectEffect = new UIEffect(FindChild("CollectEffect").transform);

            NotificationManager.Instance.Subscribe(NotificationType.SCCollectGoldSucceed, SCCollectGoldSucceed);

            faceHome = Core.World.FaceUIManager.Instance.GetUIElement((int)FaceUIType.MAIN_FACE) as Home.FaceHome;
            // Registers the collect button with UIMenuManager under this key, using the same
            // OnCollect handler as the direct click.
            UIMenuManager.Singleton.AddUI("btn_map_collect_money", new UIPointData(btn_SwtichAnim.gameObject, new Action<object, System.EventArgs>(OnCollect), 0, 0, true));
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            NotificationManager.Instance.UnSubscribe(NotificationType.SCCollectGoldSucceed, SCCollectGoldSucceed);
        }

        private void OnLockTipClick(object sender, EventArgs e)
        {
            string showTip = Lang.GetValue(MoudleName.island, "minerOpenDes");
            MessageManager.Instance.ShowNPCTip(showTip, new Vector3(0, 0, 0));
        }

        /// <summary>
        /// Handles a successful collect. It plays the storage effect (destroyed after 4.5 s),
        /// refreshes home gold after 1.3 s, removes the button highlight and plays the button
        /// animation, which hides the button when it ends. It then restarts the fill from zero.
        /// </summary>
        private void SCCollectGoldSucceed(MessageObject eb)
        {
            uiEffect.Load("eff_004_ditu_storage");
            uiEffect.SetShaderRenderQueue(uiEffect.ParnetRenderQueue + 1, true);
            uiEffect.CustomDestroy(4.5f);

            GameUtils.DelayExcute(1.3f, new DelayManager.Callback(() =>
            {
                WheelManager.Singleton.RefreshHomeGold(true);
            }));
            // Destroying the highlight and clearing isHaveLoad lets RefreshColectBtnStatus load it
            // again the next time the bank reaches the collect threshold.
            collectEffect.CustomDestroy(0);
            isHaveLoad = false;

            //播领取成功动画
            AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.gold);
            MoveManager.Singleton.PlayAnimation(btn_SwtichAnim.gameObject, "swicth", false, () =>
            {
                RefreshColectBtnStatus(false);
            }, WrapMode.Once);

            // The bank is treated as emptied. The bar drops to 0 and, when capacity is above 0,
            // the tween restarts from 0 to capacity using the current island's daily rate.
            int pigBank = 0;
            //重新开始计时
            MIsland mIsland = IsLandManager.Singleton.CurrentIsland;
            int getOneDay = DigMineManager.Singleton.InitCanGetPerDay(mIsland.id);
            int pigBankValue = DigMineManager.Singleton.GetPigBankCapcity(mIsland.id);
            SetProgressBar(pigBank, pigBankValue);
            if (pigBank < pigBankValue)
            {
                CountTodayGetCoins(getOneDay, pigBank, pigBankValue);
            }
        }

        /// <summary>
        /// Shows either the collect button (can is true) or the "no money" sprite, never both. The
        /// highlight effect is loaded only on the first true call after a reset, so repeated true
        /// calls from the tween do not reload it.
        /// </summary>
        private void RefreshColectBtnStatus(bool can)
        {
            if (can && !isHaveLoad)
            {
                collectEffect.Load("eff_001_shouqiananniuliuguan_ditu_storage");
                collectEffect.SetShaderRenderQueue(uiEffect.ParnetRenderQueue + 1, true);
                isHaveLoad = true;
            }
            sprite_NoMoney.gameObject.SetActive(!can);
            btn_SwtichAnim.gameObject.SetActive(can);
        }

        /// <summary>
        /// 只用于金币变化时刷新显示
        /// </summary>
        public void UpDataCountNum()
        {
            // Reads the stored amount from DigMineModelLocator and the rate and capacity for the
            // player's map id. Below capacity, the bank label is left to the tween. At or above
            // capacity, the label shows the stored amount directly and no tween is started.
            int piggyBank = DigMineModelLocator.SingleTon.piggyBank;
            int mapId = PlayerModelLocator.Instance.mapId;
            int getOneDay = DigMineManager.Singleton.InitCanGetPerDay(mapId);
            int pigBankValue = DigMineManager.Singleton.GetPigBankCapcity(mapId);

            string canGetFormat = Lang.GetValue(MoudleName.island, "canGet");
            label_MoneyPerDay.text = string.Format(canGetFormat, DataUtils.SplitNum(getOneDay));

            string getMostFormat = Lang.GetValue(MoudleName.island, "getMost");
            label_MoneyLimit.text = string.Format(getMostFormat, DataUtils.SplitNum(pigBankValue));

            SetProgressBar(piggyBank, pigBankValue);

            if (piggyBank < pigBankValue)
            {
                CountTodayGetCoins(getOneDay, piggyBank, pigBankValue);
            }
            else
            {
                label_Bank.text = Lang.GetValue(MoudleName.shop, "moneytype") + " " + DataUtils.SplitNum(piggyBank);
            }
        }

        /// <summary>
        /// The panel opens only when the island id is at least OpenMinerLevel (3). For example,
        /// island 2 shows the lock button and the miner description instead of the collect section
        /// and bank label.
        /// </summary>
        public void InitPigBankData(MIsland mIsland)
        {
            //矿工等级是默认开启等级是否开启
            bool isOpenMiner = mIsland.id >= OpenMinerLevel;

            getContentTransform.gameObject.SetActive(isOpenMiner);
            iconButton_Lock.gameObject.SetActive(!isOpenMiner);
            label_Bank.gameObject.SetActive(isOpenMiner);
            label_MinerDes.gameObject.SetActive(!isOpenMiner);

            int piggyBank = DigMineModelLocator.SingleTon.piggyBank;
            UpDataCountNum();

            // The button starts enabled only if the stored coins already reach the config's
            // coinLimit and the island is open. Later changes come from the tween callback.
            bool can = piggyBank >= DigMineManager.Singleton.GetDigMineConfigTemplate().coinLimit && mIsland.id >= OpenMinerLevel;
            RefreshColectBtnStatus(can);
        }

        /// <summary>
        /// 收取金币
        /// </summary>
        private void OnCollect(object sender, EventArgs e)
        {
            bool can = true;
            if (can)
            {
                // Only sends the request. All visual changes wait for the SCCollectGoldSucceed
                // notification.
                NetManager.SendMessage(new Message.CSCollectGold());
            }
        }

        /// <summary>
        /// 计算今天获取多少金币
        /// </summary>
        /// <param name="speed"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        private void CountTodayGetCoins(int speed, int from, int to)
        {
            // Converts the daily rate into coins per second and works out how long the bank takes
            // to go from "from" to "to". For example, speed 86400 gives 1 coin/s, and from 200 to
            // 1200 gives a 1000 s tween.
            float timeOneDay = 24 * 60 * 60;
            //金币速度
            float goldSpeed = (float)speed / (float)timeOneDay;

            float duration = (float)(to - from) / (float)goldSpeed;

            DelayManager.Callback task = new DelayManager.Callback(() =>
            {
                TweenLabelIntValueChange(label_Bank.gameObject, duration, from, to);
            });
            // The tween starts 0.7 s after this call rather than immediately.
            GameUtils.DelayExcute(0.7f, task);
        }

        /// <summary>
        /// 闲置金币变化
        /// </summary>
        /// <param name="go"></param>
        /// <param name="duration"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        private void TweenLabelIntValueChange(GameObject go, float duration, int from, int to)
        {
            // Starts the tween before the config check. If the config is null, the tween still
            // runs but no change callback is attached, so the label, bar and button are not
            // updated.
            TweenLabelIntValue tweenLabel = TweenLabelIntValue.Begin(go, duration, from, to);
            DigMineConfigTemplate tpConfig = DigMineManager.Singleton.GetDigMineConfigTemplate();
            if (tpConfig == null)
            {
                return;
            }
            int canGetValueLimit = tpConfig.coinLimit;
            int pigBank = tpConfig.savingPotCount;
            // Runs on every tween value change. It writes the formatted amount, moves the bar
            // against "to" and toggles the collect button at coinLimit. For example, with
            // coinLimit 100 the button turns on at value 100 and stays off at 99.
            tweenLabel.OnChangeValue = new System.Action(() =>
            {
                label_Bank.text = Lang.GetValue(MoudleName.shop, "moneytype") + " " + DataUtils.SplitNum(tweenLabel.Value);
                SetProgressBar(tweenLabel.Value, to);
                if (tweenLabel.Value >= canGetValueLimit)
                {
                    RefreshColectBtnStatus(true);
                }
                else
                {
                    RefreshColectBtnStatus(false);
                }
            });
        }

        /// <summary>
        /// 设置金币进度
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="maxValue"></param>
        private void SetProgressBar(float currentValue, float maxValue)
        {
            // For example, 300 of 1200 gives a bar value of 0.25.
            uIProgressBar_PigBank.value = (float)currentValue / (float)maxValue;

            UIWidget widget = uIProgressBar_PigBank.foregroundWidget;
            if (widget != null)
            {
                // Slides the foreground down by the unfilled share of its height, plus 5. For
                // example, height 100 at value 0.25 gives y = -100 × 0.75 - 5 = -80.
                widget.transform.localPosition = new Vector3(0, -widget.height * (1 - uIProgressBar_PigBank.value) - 5, 0);
            }
        }
    }
}
