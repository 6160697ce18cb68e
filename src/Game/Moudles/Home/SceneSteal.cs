/*
 * Runs the steal screen, where three land items each show one candidate from the wheel model's
 * stealEventCharInfos and a click on an item's button sends a CSSteal for that candidate. The
 * SCStealResult notification, subscribed while the window is attached, hides the buttons with the
 * chosen one first, then reveals the other candidates and marks the one at stealTargetIndex with
 * the king sprite. A chain of delays and animation callbacks then plays the chosen slot's
 * animation, reveals it, opens a result alert with the money bonus, plays the animation in reverse
 * and switches the home state to the wheel. selectIndex, isSelectRight and moneyBonus carry the
 * result across these callbacks, so SCStealResult must set them before PlayOnlyOneAnim runs.
 */
using Assets.Scripts.Core.Audio;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Moudles.Home.HomeState;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using System.Collections.Generic;
using UnityEngine;
namespace Assets.Scripts.Game.Moudles.Home
{
    class SceneSteal : UIWindow
    {
        private SceneHome home;
        List<LandItem> landItems;
        UIEffect stealSuccEffect;
        GameObject stealSuccRoot;
        /// <summary>
        /// Position in stealEventCharInfos of the candidate named in the result; it picks the
        /// animation name and the item that CommitAlert reveals.
        /// </summary>
        private int selectIndex;
        /// <summary>
        /// True when the chosen candidate is the one at stealTargetIndex; it decides between the
        /// success and failure branches of CommitAlert.
        /// </summary>
        private bool isSelectRight;
        private int moneyBonus;
        /// <summary>
        /// Delay started in OnSteal that releases the stage lock after 5 seconds; a nonzero result
        /// destroys it first.
        /// </summary>
        private Core.Manager.Timer stealTimer;
        UISprite whoKingSprite;
        public SceneSteal()
        {
            Load("Home/Scene_Steal");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            landItems = new List<LandItem>();
            // Children are named LandItem1 to LandItem3, and each item gets its zero-based index,
            // which later sets its button's flag sprite, its scale and its show stagger.
            for (int i = 0; i < 3; i++)
            {
                LandItem item = new LandItem(FindChild("LandItem" + (i + 1)), i);
                landItems.Add(item);
            }
            home = SceneManager.Instance.GetScene(SceneManager.SceneType.Home) as SceneHome;
            whoKingSprite = FindChildComponent<UISprite>("Sprite_WhoKing");
            stealSuccEffect = new UIEffect(FindChild("StealSuccEffect").transform);
            stealSuccRoot = FindChild("StealSuccRoot");
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            NotificationManager.Instance.Subscribe("SCStealResult", SCStealResult);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCStealResult", SCStealResult);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // stealSuccRoot is moved under an item's ItemParent after a successful steal, so each
            // show moves it back under the window root, hides it and resets its transform.
            stealSuccRoot.gameObject.SetActive(false);
            stealSuccRoot.transform.parent = ViewRoot.transform;
            stealSuccRoot.transform.localPosition = Vector3.zero;
            stealSuccRoot.transform.localScale = Vector3.one;
            whoKingSprite.gameObject.SetActive(true);
            var stealEventCharInfos = Message.ModelLocator.WheelModelLocator.Instance.stealEventCharInfos;
            // Each land item reads stealEventCharInfos[i], so at least three candidates are
            // required; with fewer the items are not filled and no show tweens start.
            if (stealEventCharInfos == null || stealEventCharInfos.Count < 3)
            {
                GameLogger.LogError("WheelModelLocator.Instance.stealEventCharInfos 是空或者数量小于3");
                return;
            }
            for (int i = 0; i < landItems.Count; i++)
            {

                var item = landItems[i];
                item.SetData(OnSteal, stealEventCharInfos[i]);
                // Buttons are hidden at once without a tween. After one second each item plays its
                // show tween, staggered by 0.2 seconds per index inside PlayShowEffect.
                item.HideClickBtn(i, false, false);
            }
            GameUtils.DelayExcute(1, () =>
            {
                for (int i = 0; i < landItems.Count; i++)
                {
                    var item = landItems[i];
                    item.ShowClickBtn(i);
                }
            });
        }
        /// <summary>
        /// Click handler passed to every land item; chId is the id of the clicked candidate.
        /// </summary>
        private void OnSteal(string chId)
        {

            // While the guide is unfinished, the steal always hits the target: the entry at
            // stealTargetIndex is moved into the clicked slot, stealTargetIndex becomes that slot
            // and the target's id is sent. Example: list [A,B,C] with target 2 and a click on A
            // (index 0). C is removed giving [A,B], then inserted at 0 giving [C,A,B]; the target
            // becomes 0 and C's id is sent.
            if (!GuideManager.Singleton.FinishGuide)
            {
                // Stays 0 if no id matches, in which case the target is moved to the first slot.
                int index = 0;
                for (int i = 0, count = Message.ModelLocator.WheelModelLocator.Instance.stealEventCharInfos.Count; i < count; i++)
                {
                    var chInfo = Message.ModelLocator.WheelModelLocator.Instance.stealEventCharInfos[i];
                    if (chInfo.id == chId)
                    {
                        index = i;
                    }
                }
                var curChInfo = Message.ModelLocator.WheelModelLocator.Instance.stealEventCharInfos[Message.ModelLocator.WheelModelLocator.Instance.stealTargetIndex];
                Message.ModelLocator.WheelModelLocator.Instance.stealEventCharInfos.RemoveAt(Message.ModelLocator.WheelModelLocator.Instance.stealTargetIndex);
                Message.ModelLocator.WheelModelLocator.Instance.stealEventCharInfos.Insert(index, curChInfo);
                Message.ModelLocator.WheelModelLocator.Instance.stealTargetIndex = index;
                for (int i = 0; i < landItems.Count; i++)
                {
                    var landItem = landItems[i];
                    var charInfo = Message.ModelLocator.WheelModelLocator.Instance.stealEventCharInfos[i];
                    // Islands are not redrawn here, so only the hidden labels and portraits change
                    // to follow the reordered list.
                    landItem.SetData(OnSteal, charInfo, false);
                }
                chId = Message.ModelLocator.WheelModelLocator.Instance.stealEventCharInfos[index].id;
            }

            var msg = new CSSteal();
            msg.charId = chId;
            NetManager.SendMessage(msg);
            // Locks the stage until the result arrives; the 5-second timer is the fallback unlock.
            GuideManager.Singleton.OpenStageLock(true);
            stealTimer = GameUtils.DelayExcute(5, () =>
            {
                GuideManager.Singleton.OpenStageLock(false);
            });

        }
        /// <summary>
        /// Handles the server's steal result. A result of 0 does nothing here, which leaves the
        /// stage lock to the timer from OnSteal.
        /// </summary>
        private void SCStealResult(MessageObject eb)
        {
            SCSteal res = eb.MsgValue as SCSteal;
            if (res.result != 0)
            {
                moneyBonus = res.moneyBonus;
                whoKingSprite.gameObject.SetActive(false);
                FaceSteal faceSteal = FaceUIManager.Instance.GetUIElement(FaceUIManager.FaceUIType.FACE_STEAL) as FaceSteal;
                faceSteal.ShowTop(false);
                FaceUIManager.Instance.Show(FaceUIManager.FaceUIType.FACE_HOME);

                FaceHome faceHome = FaceUIManager.Instance.GetUIElement(FaceUIManager.FaceUIType.FACE_HOME) as FaceHome;
                faceHome.ShowMenu(false);
                if (stealTimer != null)
                {
                    DelayManager.Instance.Destroy(stealTimer);
                }
                // indexLst puts the chosen slot first and the other slots after it in order, and
                // each item's position in the list becomes its hide stagger. Example: choice 1
                // gives [1,0,2], so item 1 hides at once, item 0 after 0.2 seconds and item 2
                // after 0.4 seconds, and only item 1 plays the click effect.
                var stealEventCharInfos = Message.ModelLocator.WheelModelLocator.Instance.stealEventCharInfos;
                List<int> indexLst = new List<int>();
                for (int i = 0; i < stealEventCharInfos.Count; i++)
                {

                    if (stealEventCharInfos[i].id == res.eventCharInfo.id)
                    {
                        selectIndex = i;
                        indexLst.Insert(0, i);
                    }
                    else
                    {
                        indexLst.Add(i);
                    }
                }
                for (int i = 0; i < landItems.Count; i++)
                {
                    var item = landItems[i];
                    item.HideClickBtn(indexLst.IndexOf(i), selectIndex == i, true);
                }

                // After one second the candidates that were not chosen are revealed, with the king
                // sprite on the one at stealTargetIndex. The chosen one stays hidden until
                // CommitAlert reveals it after its animation.
                GameUtils.DelayExcute(1, () =>
                {
                    for (int i = 0; i < landItems.Count; i++)
                    {
                        var item = landItems[i];
                        if (selectIndex != i)
                        {
                            bool isKing = Message.ModelLocator.WheelModelLocator.Instance.stealTargetIndex == i;
                            item.ShowSelect(isKing);
                        }
                    }
                    // The stage unlocks here, 1.5 seconds before the chosen slot's animation
                    // starts.
                    isSelectRight = (Message.ModelLocator.WheelModelLocator.Instance.stealTargetIndex == selectIndex);
                    GameUtils.DelayExcute(1.5f, PlayOnlyOneAnim);
                    GuideManager.Singleton.OpenStageLock(false);
                });
            }
        }

        /// <summary>
        /// Plays the Steal_OnlyOne animation for the chosen slot (suffix 1 to 3) forward and calls
        /// CommitAlert when it ends.
        /// </summary>
        void PlayOnlyOneAnim()
        {
            MoveManager.Singleton.PlayAnimation(ViewRoot, "Steal_OnlyOne" + (selectIndex + 1), false, CommitAlert, UnityEngine.WrapMode.Once, true);
        }

        /// <summary>
        /// Reveals the chosen candidate, with the king sprite if it was the target. Once its scale
        /// tween ends, it opens the result alert with a tip and the bonus formatted by
        /// DataUtils.SplitNum.
        /// </summary>
        void CommitAlert()
        {
            landItems[selectIndex].ShowSelect(isSelectRight, () =>
            {
                List<string> lst = new List<string>();
                if (isSelectRight)
                {

                    lst.Add(Lang.GetValue(MoudleName.wheel, "succTip"));
                    lst.Add("$" + DataUtils.SplitNum(moneyBonus));
                    // The success root moves under the chosen item's ItemParent so the effect
                    // shows on that slot, and OnShow moves it back. The effect draws one render
                    // queue above its parent and is given 4 to CustomDestroy.
                    stealSuccRoot.SetActive(true);
                    stealSuccRoot.transform.parent = landItems[selectIndex].ItemParent;
                    stealSuccEffect.Load("eff_011_gongji_storage");
                    stealSuccEffect.SetShaderRenderQueue(stealSuccEffect.ParnetRenderQueue + 1);
                    stealSuccEffect.CustomDestroy(4);
                    AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.steal_win);

                }
                else
                {
                    lst.Add(Lang.GetValue(MoudleName.wheel, "failTip"));
                    lst.Add("$" + DataUtils.SplitNum(moneyBonus));
                    AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.steal_lose);
                }
                // Every alert answer ends in ReversePlayOnlyOne. Cancel calls it directly;
                // otherwise it runs after sharing when wasConnectedFB is set, or as the callback
                // of the WindowMultipleLoves window.
                System.Action callback = ReversePlayOnlyOne;
                TipManager.Instance.GameAlert2(lst, true, (isOk) =>
                {
                    if (isOk)
                    {
                        if (Message.ModelLocator.PlayerModelLocator.Instance.wasConnectedFB)
                        {
                            ShareManager.Singleton.ShareContent(Lang.GetValue(MoudleName.wheel, "stealShareTitle"), Lang.GetValue(MoudleName.wheel, "stealShareContent", new object[] { DataUtils.FormatRound(moneyBonus) }), "4", (result) =>
                            {
                                ReversePlayOnlyOne();
                            });
                        }
                        else
                        {
                            WindowManager.ToggleView((int)WindowEnum.WindowMultipleLoves, callback);
                        }
                    }
                    else
                    {
                        ReversePlayOnlyOne();
                    }
                }, Lang.GetValue(MoudleName.common, "brag"), Lang.GetValue(MoudleName.common, "confirm"), string.Empty);
                // Runs as soon as the alert is opened, without waiting for the player's answer.
                WheelManager.Singleton.RefreshHomeGold(true);
            });


        }
        /// <summary>
        /// Plays the same animation backwards. StealComplete then waits one second and switches the
        /// home state to HOME_WHEEL.
        /// </summary>
        void ReversePlayOnlyOne()
        {
            MoveManager.Singleton.PlayAnimation(ViewRoot, "Steal_OnlyOne" + (selectIndex + 1), true, StealComplete, UnityEngine.WrapMode.Once, true);

        }
        void StealComplete()
        {
            GameUtils.DelayExcute(1, () =>
            {
                HomeState.HomeState.Run(HomeState.HomeState.HomeStateType.HOME_WHEEL);
            });
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Atlases used under the window root are unloaded each time the window hides.
            GameUtils.UnloadAtlas(ViewRoot);
        }
    }

    /// <summary>
    /// One of the three candidate slots, wrapping an existing child object. It holds the island,
    /// click button, portrait, name and stolen-money label, and it forwards a button click to the
    /// steal callback with its candidate's id.
    /// </summary>
    class LandItem : UIView
    {
        public Transform ItemParent;
        UIStealClickItem clickItem;
        private int clickIndex;
        System.Action<string> OnSteal;
        MWheelCharInfo charInfo;
        IsLandItem isLandItem;
        int index;
        UIPlayerImageItem charImageItem;
        UILabel moneyLabel;
        UILabel nameLabel;
        UISprite kingSprite;
        TweenPosition moneyTweenPosition;
        TweenWidth iconTweenWidth;
        public LandItem(GameObject obj, int index)
        {
            this.index = index;
            ViewRoot = obj;
        }
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            clickItem = new UIStealClickItem();
            clickItem.SetParent(ViewRoot.transform);
            clickItem.LocalPostion = new Vector3(-17, 172);
            clickItem.SetData(index);
            moneyLabel = FindChildComponent<UILabel>("Label_Money");
            nameLabel = FindChildComponent<UILabel>("Label_Name");
            kingSprite = FindChildComponent<UISprite>("Sprite_King");
            moneyTweenPosition = FindChildComponent<TweenPosition>("Label_Money");
            ItemParent = FindChild("ItemParent").transform;
            // The third slot (index 2) is drawn at 0.6 scale and the others at 0.5.
            ItemParent.localScale = (index != 2) ? new Vector3(0.5f, 0.5f) : new Vector3(0.6f, 0.6f);
            isLandItem = new IsLandItem(ItemParent, new Vector3(0, -50), Vector3.one);
            charImageItem = new UIPlayerImageItem();
            charImageItem.SetParent(ItemParent);
            charImageItem.LocalPostion = new Vector3(0, 124);
            charImageItem.Size = 125;
            charImageItem.Depth = 30;
            MoveManager.Singleton.AddGalssBtnTween(clickItem.ViewRoot);
            AddMouseClickEvent(clickItem.ViewRoot, OnClickItem);
        }

        /// <summary>
        /// Stores the callback and candidate, optionally redraws the island and fills the money and
        /// name labels. It then hides the portrait, labels and king sprite so that ShowSelect can
        /// reveal them later. Passing updateLand false keeps the current island, as the guide
        /// reorder does.
        /// </summary>
        internal void SetData(System.Action<string> OnSteal, MWheelCharInfo charInfo, bool updateLand = true)
        {
            this.OnSteal = OnSteal;
            this.charInfo = charInfo;
            MIsland mIsland = charInfo.island;
            MWheelSimpleInfo mSimpleInfo = charInfo.simpleInfo;
            if (updateLand)
            {
                isLandItem.SetData(mIsland, mSimpleInfo.flag, false);
            }
            moneyLabel.text = "$" + DataUtils.SplitNum(mSimpleInfo.stealGetMoney);
            bool isVip = mSimpleInfo.isVip;
            charImageItem.SetData(mSimpleInfo.icon, mSimpleInfo.channelUserId, isVip, false);
            nameLabel.color = Color.white;
            nameLabel.text = RoleManager.Singleton.GetNameColorByVIP(isVip, mSimpleInfo.name);
            moneyLabel.gameObject.SetActive(false);
            charImageItem.IsActive = false;
            nameLabel.gameObject.SetActive(false);
            kingSprite.gameObject.SetActive(false);
        }
        /// <summary>
        /// The show stagger comes from this item's own index.
        /// </summary>
        internal void ShowClickBtn(int hideIndex)
        {
            clickItem.PlayShowEffect(index);
        }

        /// <summary>
        /// hideIndex sets the delay in 0.2-second steps, click adds the click effect, and effect
        /// false hides the button at once with no tween.
        /// </summary>
        internal void HideClickBtn(int hideIndex, bool click, bool effect = true)
        {
            clickItem.PlayHideEffect(hideIndex, effect, click);
        }

        /// <summary>
        /// The portrait grows from zero width to full scale over 0.5 seconds. When that ends, the
        /// money label slides in from its tween start and callBack runs, if one was given.
        /// </summary>
        internal void ShowSelect(bool isking, System.Action callBack = null)
        {
            charImageItem.IsActive = true;
            nameLabel.gameObject.SetActive(true);
            kingSprite.gameObject.SetActive(isking);
            charImageItem.ViewRoot.transform.localScale = new Vector3(0, 1);
            TweenScale twScale = TweenScale.Begin(charImageItem.ViewRoot, 0.5f, new Vector3(1, 1));
            twScale.SetOnFinished(() =>
            {
                moneyLabel.gameObject.SetActive(true);
                moneyTweenPosition.enabled = true;
                moneyTweenPosition.tweenFactor = 0;
                moneyTweenPosition.PlayForward();
                // Clearing the handlers stops later tweens on the portrait from running this
                // callback again.
                twScale.onFinished.Clear();
                if (callBack != null)
                {
                    callBack();
                }


            });
        }

        private void OnClickItem(object sender, System.EventArgs e)
        {
            if (OnSteal != null)
            {
                OnSteal(charInfo.id);
            }
        }
    }
    /// <summary>
    /// Animated click button for a slot: a scale tween brings it in and out, and width and height
    /// tweens run while it idles.
    /// </summary>
    class UIStealClickItem : UIView
    {
        private TweenScale tweenScale;
        private TweenHeight tweenHeight;
        private TweenWidth tweenWidth;
        private UISprite flagSprite;
        private int index;
        UIEffect clickEffect;
        public UIStealClickItem()
        {
            Load("Home/UIStealClickItem");
        }
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            MoveManager.Singleton.AddGalssBtnTween(ViewRoot);
            tweenScale = ViewRoot.GetComponent<TweenScale>();
            tweenWidth = ViewRoot.GetComponent<TweenWidth>();
            tweenHeight = ViewRoot.GetComponent<TweenHeight>();
            flagSprite = FindChildComponent<UISprite>("Sprite_Flag");
            clickEffect = new UIEffect(ViewRoot.transform);

        }

        public void SetData(int index)
        {
            this.index = index;
            // The flag sprite follows the slot number, from text_1 to text_3 for indexes 0 to 2.
            flagSprite.spriteName = "text_" + (index + 1);

        }

        /// <summary>
        /// Hides the button at once. After showIndex × 0.2 seconds it plays a sound, becomes
        /// visible and runs the scale tween forward from factor 0; when that ends, PlayNormalEffect
        /// hands over to the idle tweens.
        /// </summary>
        public void PlayShowEffect(int showIndex)
        {
            IsActive = false;
            GameUtils.DelayExcute(showIndex * 0.2f, () =>
            {
                AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.appear);
                IsActive = true;
                tweenScale.enabled = true;
                // Width and height tweens are switched off while the scale tween runs, and
                // PlayNormalEffect switches them back on afterward.
                tweenWidth.enabled = false;
                tweenHeight.enabled = false;
                ViewRoot.transform.localScale = new Vector3(160, 160);
                tweenScale.tweenFactor = 0;
                tweenScale.PlayForward();
                tweenScale.onFinished.Clear();
                tweenScale.AddOnFinished(() =>
                {
                    PlayNormalEffect();
                    tweenScale.onFinished.Clear();
                });
            });

        }
        /// <summary>
        /// With effect set, it waits hideIndex × 0.2 seconds, runs the scale tween backwards from
        /// factor 1 and deactivates the button when that ends; click also plays a one-shot click
        /// effect given 1 to CustomDestroy. Without effect, the button is deactivated at once.
        /// </summary>
        public void PlayHideEffect(int hideIndex, bool effect, bool click)
        {
            if (effect)
            {
                GameUtils.DelayExcute(hideIndex * 0.2f, () =>
                {
                    tweenScale.enabled = true;
                    tweenWidth.enabled = false;
                    tweenHeight.enabled = false;
                    ViewRoot.transform.localScale = new Vector3(160, 160);
                    tweenScale.tweenFactor = 1;
                    tweenScale.PlayReverse();
                    tweenScale.AddOnFinished(() =>
                    {
                        tweenScale.onFinished.Clear();
                        IsActive = false;
                    });
                    if (click)
                    {

                        clickEffect.Load("eff_007_genggaigongjimubiao_gongji_storage");
                        clickEffect.SetShaderRenderQueue(clickEffect.ParnetRenderQueue + 1, false);
                        clickEffect.CustomDestroy(1);
                    }
                });
            }
            else
            {
                IsActive = false;
            }


        }

        /// <summary>
        /// Idle state after the show tween: scaling stops and the width and height tweens take
        /// over.
        /// </summary>
        public void PlayNormalEffect()
        {
            tweenScale.enabled = false;
            tweenWidth.enabled = true;
            tweenHeight.enabled = true;
        }
    }
}
