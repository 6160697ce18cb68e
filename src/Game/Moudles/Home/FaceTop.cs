/*
 * Runs the top bar of the home screen, which shows the player's star count, three shield icons and
 * the gold total, all read from PlayerModelLocator. OnShow draws all three, and OnAttachEvent and
 * OnDetachEvent add and remove the same update methods on model keys, so model changes redraw the
 * bar while it is attached. While a WheelModelLocator flag such as IsGetGold is set, the matching
 * update is skipped. The matching public Play method clears that flag and redraws, so the wheel
 * decides when a gain appears. After the first draw, gold changes count up with a tween from the
 * value on screen, which is kept in currentGold, to the model total.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using System;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Home
{
    /// <summary>
    /// Wraps a view object that the caller passes to the constructor. It also holds the star and
    /// shield effects that play over it.
    /// </summary>
    class FaceTop : UIWindow
    {
        //救命星
        private UILabel starLabel;
        //抵御
        private UISprite[] defenseSprites;
        //金币
        private UILabel goldLabel;
        // 再购买
        private IconButton extendBtn;      //再购买(初版用按钮来代替)

        //filed
        private int currentGold;           //记录当前显示金币数

        #region filed define for star Effect
        /// <summary>
        /// Effect host on the BuidStarEffect child. OnChangeStar loads a one-second star effect
        /// into it each time CHANGESTAR arrives.
        /// </summary>
        private Core.World.RenderUI.UIEffect uiEffect;
        private Transform tr;
        #endregion

        public FaceTop(GameObject obj)
        {
            ViewRoot = obj;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            starLabel = FindChildComponentByPath<UILabel>("layer_engery/Label");
            goldLabel = FindChildComponentByPath<UILabel>("layer_gold/Label");

            // There are exactly three shield icons, found as Icon_Defense1 to Icon_Defense3 by the
            // i + 1 suffix. UpdateDefense and PlayDefense index this array by shield count.
            defenseSprites = new UISprite[3];

            for (int i = 0; i < 3; i++)
            {
                defenseSprites[i] = FindChildComponentByPath<UISprite>("layer_engery/Icon_Defense" + (i + 1));
            }

            extendBtn = FindChildComponentByPath<IconButton>("layer_gold/Extend");

            var starIcon = FindChildComponentByPath<UISprite>("layer_engery/Icon");
            tr = FindChild("BuidStarEffect").transform;
            uiEffect = new UIEffect(tr);

            // The gold extend button opens the shop window, and clicking the star icon toggles the
            // star window.
            AddMouseClickEvent(extendBtn.gameObject, OnBuyGold);
            AddMouseClickEvent(starIcon.gameObject, OnClickStar);

            // This is subscribed once here, at initialisation, and not in OnAttachEvent with the
            // model keys.
            NotificationManager.Instance.Subscribe(NotificationType.CHANGESTAR, OnChangeStar);
        }

        //获取星星
        private void OnChangeStar(MessageObject eb)
        {
            uiEffect.Load("eff_004_huodexingxing_jisanshe_storage");
            // The effect is drawn one queue above its parent so it shows over the bar, and
            // CustomDestroy removes it after one second.
            uiEffect.SetShaderRenderQueue(uiEffect.ParnetRenderQueue + 1);
            uiEffect.CustomDestroy(1f);
        }

        protected override void OnShow()
        {
            base.OnShow();

            // When the call has no value, UpdateGold sets the label directly instead of tweening;
            // each update still returns early while its wheel flag is set.
            UpdateStar();
            UpdateDefense();
            UpdateGold();
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();

            // goldOfCharge and goldOfGift both go to UpdateGold, which shows totalGold, so a
            // change in either part redraws the total.
            PlayerModelLocator.Instance.Subscribe("starNum", UpdateStar);
            PlayerModelLocator.Instance.Subscribe("shield", UpdateDefense);
            PlayerModelLocator.Instance.Subscribe("goldOfCharge", UpdateGold);
            PlayerModelLocator.Instance.Subscribe("goldOfGift", UpdateGold);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();

            // The same delegates are removed here, so after detaching no model key reaches this
            // bar.
            PlayerModelLocator.Instance.UnSubscribe("starNum", UpdateStar);
            PlayerModelLocator.Instance.UnSubscribe("shield", UpdateDefense);
            PlayerModelLocator.Instance.UnSubscribe("goldOfCharge", UpdateGold);
            PlayerModelLocator.Instance.UnSubscribe("goldOfGift", UpdateGold);
        }

        /// <summary>
        /// 星
        /// </summary>
        private void UpdateStar(object value = null)
        {
            //如果在转盘动画控制，直接return
            if(WheelModelLocator.Instance.IsGetStar)
            {
                return;
            }

            // This is skipped while IsGetStar holds the star value back. PlayStar clears the flag
            // and calls this again so the label catches up.
            starLabel.text = PlayerModelLocator.Instance.starNum.ToString();
        }

        //防御护盾
        private void UpdateDefense(object value = null)
        {
            //如果在转盘动画控制，直接return
            if(WheelModelLocator.Instance.IsGetDefense)
            {
                return;
            }

            // Icon i is in colour when i < shield and grayed otherwise. For example, shield 2
            // colours icons 0 and 1 and grays icon 2, and shield 0 grays all three.
            for(int i = 0, count = defenseSprites.Length; i < count; i++)
            {
                if (i < PlayerModelLocator.Instance.shield)
                {
                    StyleManager.Singleton.SetObjectGray(defenseSprites[i].gameObject, false);
                }
                else
                {
                    StyleManager.Singleton.SetObjectGray(defenseSprites[i].gameObject, true);
                }
            }
        }

        //gold
        private void UpdateGold(object value = null)
        {
            // The red-tip requests are sent only when the flag is already true, and the flag is
            // set true right after. So the first UpdateGold call sends nothing and each later call
            // sends both requests. This runs before the wheel check, so it happens even when the
            // gold display is held back.
            if(RedTipsModelLocator.Instance.isFirstRequestRedTips)
            {
                RedTipsManager.Singleton.SendRedTipsMessage(1);
                RedTipsManager.Singleton.SendRedTipsMessage(2);
            }
            RedTipsModelLocator.Instance.isFirstRequestRedTips = true;

            //如果在转盘动画控制，直接return
            if(WheelModelLocator.Instance.IsGetGold)
            {
                return;
            }

            //text没有初始化数值，就正常设置文本值
            if (value == null)
            {
                // With no value, as from OnShow, currentGold and the label jump straight to
                // totalGold.
                currentGold = PlayerModelLocator.Instance.totalGold;
                goldLabel.text = DataUtils.SplitNum(currentGold);
            }
            else
            {
                // There is nothing to animate when the value on screen already equals the model
                // total.
                if (currentGold == PlayerModelLocator.Instance.totalGold)
                {
                    return;
                }

                // This counts from currentGold to totalGold over one second and rewrites the label
                // through DataUtils.SplitNum at each change of the tween value.
                TweenLabelIntValue tweenLabel = TweenLabelIntValue.Begin(goldLabel.gameObject, 1.0f, currentGold, PlayerModelLocator.Instance.totalGold);
                tweenLabel.OnChangeValue = () =>
                {
                    goldLabel.text = DataUtils.SplitNum(tweenLabel.Value);
                };

                // currentGold jumps to the target at once, so a second change during the count
                // starts from the new total, not from the number on screen.
                currentGold = PlayerModelLocator.Instance.totalGold;

                //变化效果
                var tweenScale = TweenScale.Begin(goldLabel.gameObject, 0.1f, new Vector3(1.1f, 1.1f));
                // The scale tween is reset to its start and played forward to 1.1 in 0.1 s. When
                // the count finishes it is set to its end and played back, so the label stays
                // enlarged while the number counts.
                tweenScale.tweenFactor = 0;
                tweenScale.PlayForward();
                tweenLabel.SetOnFinished(() =>
                {
                    tweenScale.tweenFactor = 1;
                    tweenScale.PlayReverse();
                });
            }
        }

        //打开星星面板
        private void OnClickStar(object sender, EventArgs e)
        {
            WindowManager.ToggleView(WindowType.WINDOW_ABOUT_STAR, null);
        }

        //打开元宝针上界面
        private void OnBuyGold(object sender, EventArgs e)
        {
            WindowManager.ToggleView(WindowType.WINDOW_SHOP);
        }





        //动画属性通知
        public void PlayGold()
        {
            // This clears the wheel hold and passes currentGold as a non-null value, which forces
            // the tween from the shown gold to the model total.
            WheelModelLocator.Instance.IsGetGold = false;

            UpdateGold(currentGold);
        }

        public void PlayDefense()
        {
            WheelModelLocator.Instance.IsGetDefense = false;

            // The icons are redrawn first, now that IsGetDefense no longer blocks UpdateDefense.
            UpdateDefense();

            //播放特效
            NotificationManager.Instance.Notify("PlayShieldEffect");

            // With no shields there is no icon to mark, and this check also keeps shield - 1 from
            // going negative.
            if(PlayerModelLocator.Instance.shield == 0)
            {
                return;
            }

            // This picks the icon of the newest shield, so shield 3 uses index 2.
            var obj = defenseSprites[PlayerModelLocator.Instance.shield - 1];

            if(obj != null)
            {
                deff = new DefenceEff(obj.transform);
            }

            // After two seconds the view then held in deff is destroyed and the field is cleared;
            // the callback reads the field at that moment.
            GameUtils.DelayExcute(2f, () =>
            {
                if(deff != null)
                {
                    GameUtils.DestoryObject(deff.ViewRoot);
                    deff = null;
                }
            });
        }

        public void PlayStar()
        {
            WheelModelLocator.Instance.IsGetStar = false;

            UpdateStar();
        }

        /// <summary>
        /// Holds the shield effect view from the latest PlayDefense until the delayed destroy
        /// clears it.
        /// </summary>
        private DefenceEff deff;

        /// <summary>
        /// 转盘转出的防御已经超出上限值，播放提示震动
        /// </summary>
        public void PlayBeyondMaxDef()
        {
            // Plays Defense_Shake on the whole bar, clamped on its last frame.
            MoveManager.Singleton.PlayAnimation(ViewRoot, "Defense_Shake", false, null, WrapMode.ClampForever, true);
        }

        //减钱
        public void DeductionOnceGold(int goldNum)
        {
            // A running count-up tween would keep rewriting the label, so it is disabled before
            // the lower value is shown.
            var tween = goldLabel.GetComponent<TweenLabelIntValue>();
            if(tween != null)
            {
                tween.enabled = false;
            }

            // This subtracts from the shown value, not from the model. For example, 500 shown and
            // goldNum 20 gives 480, and a later UpdateGold with a value tweens from 480 to the
            // model total.
            currentGold = currentGold - goldNum;

            goldLabel.text = DataUtils.SplitNum(currentGold);
        }
    }

    /// <summary>
    /// Loads the Home/Defence_Effect prefab, places it at the origin of the given transform and
    /// plays a shield effect on it.
    /// </summary>
    public class DefenceEff: UIView
    {
        Core.World.RenderUI.UIEffect uiEffect;
        public DefenceEff(Transform transform)
        {
            Load("Home/Defence_Effect", (GameObject obj) =>
            {
                // The parent is set before the local position, so zero means the centre of the
                // shield icon it was given.
                obj.transform.parent = transform;
                obj.transform.localPosition = Vector3.zero;
            });
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            uiEffect = new UIEffect(ViewRoot.transform);
            uiEffect.Load("eff_004_huodehudun_jisanshe_storage");
            //由于这是动态创建，和面板的渲染顺序一致，所以设置当前的渲染顺序高
            uiEffect.SetShaderRenderQueue(5000);
            // Only the particle effect is removed after one second; the view itself stays until
            // FaceTop destroys it.
            uiEffect.CustomDestroy(1f);
            

        }

    }
}
