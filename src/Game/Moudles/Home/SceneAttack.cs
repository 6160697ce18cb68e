/*
 * Runs the attack screen: a target island with one fire button per building type, driven by server
 * notifications. OnShow and the SCWheelResultAttack, SCCharInfo and SCAttackResult handlers load
 * the current target into mWheelCharInfo, which UpdateClickState reads to place the buttons over
 * the island's buildings and reveal them one after another. Clicking a button reaches OnFire,
 * which sends CSAttack, turns on the guide stage lock and starts a 5 second timer that releases
 * it; an attack result or a new wheel result cancels that timer. SCAttackResult then hides the
 * buttons, plays the shot and shows a reward alert whose answers lead to sharing or back to the
 * wheel state.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Audio;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Common;
using Assets.Scripts.Game.Moudles.Home.HomeState;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;

namespace Assets.Scripts.Game.Moudles.Home
{
    class SceneAttack: UIWindow
    {
        private SceneHome home;
        /// <summary>
        /// Island view; its per-building transforms give the button positions in UpdateClickState.
        /// </summary>
        private IsLandItem landItem;
        private UIFireClickItem[] clickBtns;
        private TargetCharInfo targetCharInfo;

        /// <summary>
        /// Current target; set by each handler and read by UpdateClickState and OnFire, so it must
        /// be set before either runs.
        /// </summary>
        private MWheelCharInfo mWheelCharInfo;

        /// <summary>
        /// Fallback started by OnFire; destroying it when a result arrives stops its delayed unlock
        /// from running.
        /// </summary>
        private Timer attackTimer;
        private PetItem petItem;

        public SceneAttack()
        {
            Load("Home/Scene_Attack", null);
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            // Island view placed at the origin at 0.8 scale.
            landItem = new IsLandItem(FindChild("IsLand").transform, new UnityEngine.Vector3(0, 0),new UnityEngine.Vector3(0.8f,0.8f));
            targetCharInfo = new TargetCharInfo();
            targetCharInfo.Show(FindChild("ClickItems").transform);
            // Five buttons, one per BuildingType value 1 to 5: button i holds type i+1, and
            // UpdateClickState relies on this by indexing with type - 1.
            clickBtns = new UIFireClickItem[5];
            for (int i=0;i<5;i++)
            {
                UIFireClickItem item = new UIFireClickItem();
                item.SetParent(FindChild("ClickItems").transform);
                clickBtns[i] = item;
                item.SetData((BuildingType)(i+1), OnFire);
            }
            // Guide animation entry; when it runs it calls GuideFirstHideButton(true) on the
            // FaceAttack face UI.
            UIMenuManager.Singleton.AddAnimation("anim_firstattack", new AnimationData(ViewRoot, () =>
            {
                FaceAttack faceAttack = FaceUIManager.Instance.GetUIElement((int)FaceUIManager.FaceUIType.FACE_ATTACK) as FaceAttack;
                faceAttack.GuideFirstHideButton(true);
            }, 0));
            home = Assets.Scripts.Core.World.SceneManager.Instance.GetScene((int)SceneManager.SceneType.Home) as SceneHome;
            petItem = new PetItem(FindChild("PetParent"), false);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Hides buttons left from an earlier visit without effects; the hide branch doesn't
            // read mWheelCharInfo, so it can run before the target is loaded.
            UpdateClickState(false, false);
            // Buttons reappear after 2 seconds; by then the synchronous call below has set
            // mWheelCharInfo.
            GameUtils.DelayExcute(2, () =>
            {
                UpdateClickState(true);
            });

            // Called with no message, so it loads the target and redraws the island but leaves the
            // buttons to the delayed show above.
            SCWheelResultAttack();
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            NotificationManager.Instance.Subscribe("SCCharInfo", SCCharInfo);
            NotificationManager.Instance.Subscribe("SCAttackResult", SCAttackResult);
            NotificationManager.Instance.Subscribe("SCWheelResultAttack", SCWheelResultAttack);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCCharInfo", SCCharInfo);
            NotificationManager.Instance.UnSubscribe("SCAttackResult", SCAttackResult);
            NotificationManager.Instance.UnSubscribe("SCWheelResultAttack", SCWheelResultAttack);
        }

        private void SCCharInfo(MessageObject eb)
        {
            SCCharInfo data = eb.MsgValue as SCCharInfo;
            // Also stored in the model locator, so a later SCWheelResultAttack reads this same
            // target.
            WheelModelLocator.Instance.attackEventCharInfo = data.charInfo;
            mWheelCharInfo = data.charInfo;
            targetCharInfo.IsActive = false;
            // Hides the buttons immediately, without the shrink effect.
            UpdateClickState(false, false, 1);
            // The island is swapped between the two revenge animations, and the buttons are shown
            // only after the second one ends.
            MoveManager.Singleton.PlayAnimation(ViewRoot, "Attack_Revenge1", false, () =>
            {
                landItem.SetData(mWheelCharInfo.island, mWheelCharInfo.simpleInfo.flag, true);
                MoveManager.Singleton.PlayAnimation(ViewRoot, "Attack_Revenge2", false, () =>
                {
                    UpdateClickState(true, false, 1);
                });
            }, UnityEngine.WrapMode.Once, true);
        }

        private void SCAttackResult(MessageObject eb)
        {
            // The server answered, so the 5 second fallback from OnFire is cancelled.
            if (attackTimer != null)
                DelayManager.Instance.Destroy(attackTimer);

            SCAttackResult data = eb.MsgValue as SCAttackResult;
            mWheelCharInfo = data.charInfo;
            // Shrinks the active buttons one by one, starting with the attacked building's button,
            // which also plays the click effect.
            UpdateClickState(false, true, data.buildingType);
            FaceUIManager.Instance.Show((int)FaceUIManager.FaceUIType.FACE_HOME);
            FaceHome faceHome = FaceUIManager.Instance.GetUIElement((int)FaceUIManager.FaceUIType.FACE_HOME) as FaceHome;
            faceHome.ShowMenu(false);
            FaceAttack faceAttack = FaceUIManager.Instance.GetUIElement((int)FaceUIManager.FaceUIType.FACE_ATTACK) as FaceAttack;
            faceAttack.ShowTop(false);
            // Everything inside this callback runs after the shot animation finishes.
            faceAttack.ShotAnim(data.effect, landItem, data.buildingType, () =>
            {
                if(data.effect == 2)
                    petItem.SetPetDataInfo(mWheelCharInfo.simpleInfo.petId, 1);

                string rewardText = string.Empty;
                string buildName = string.Empty;
                // Only effects 3 and 4 name a building in their texts; the name comes from the
                // template one level above the building's current level, e.g. a level 2 building
                // reads the level 3 template. If several buildings share the type, the last match
                // with a template wins; with no template the name stays empty.
                if (data.effect == 3 || data.effect == 4)
                {
                    foreach (MBuilding building in mWheelCharInfo.island.buildings)
                    {
                        if (building.type == data.buildingType)
                        {
                            int level = building.level + 1;
                            IslandTemplate template = Manager.IsLandManager.Singleton.GetTemplate(mWheelCharInfo.island.id, building.type, level);
                            if(template != null)
                                buildName = template.buildingName;
                        }
                    }
                }
                string bonusText = "$" + DataUtils.SplitNum(data.moneyBonus);
               
                string shareSprite = string.Empty;
                List<string> richTextList = new List<string>();
                string shareTitle = string.Empty;
                string shareContent = string.Empty;
                // Picks alert text, share sprite and share texts by effect; any other effect value
                // leaves all of them empty.
                switch (data.effect)
                {
                    case 1:
                        rewardText = Lang.GetValue(MoudleName.wheel, "attackShield");
                        shareSprite = "icon_defense";
                        shareTitle = Lang.GetValue(MoudleName.wheel, "attackShareTitle2");
                        shareContent = Lang.GetValue(MoudleName.wheel, "attackShareContent2");
                        break;
                    case 2:
                        rewardText = Lang.GetValue(MoudleName.wheel, "attackShield");
                        shareSprite = "skill_1";
                        shareTitle = Lang.GetValue(MoudleName.wheel, "attackShareTitle1");
                        shareContent = Lang.GetValue(MoudleName.wheel, "attackShareContent1");
                        break;
                    case 3:
                        rewardText = Lang.GetValue(MoudleName.wheel, "damagedBuild", new object[] { buildName });
                        shareTitle = Lang.GetValue(MoudleName.wheel, "attackShareTitle3");
                        shareContent = Lang.GetValue(MoudleName.wheel, "attackShareContent3", buildName);
                        break;
                    case 4:
                        rewardText = Lang.GetValue(MoudleName.wheel, "destroyedBuild", new object[] { buildName });
                        shareTitle = Lang.GetValue(MoudleName.wheel, "attackShareTitle4");
                        shareContent = Lang.GetValue(MoudleName.wheel, "attackShareContent4", buildName);
                        break;
                }
                // A wanted bonus replaces the share sprite and puts its label and amount ahead of
                // the reward lines, so the alert lists wanted text, wanted amount, reward text,
                // money bonus.
                if (data.wantedBonus > 0)
                {
                    shareSprite = "icon_wantedflag";
                    richTextList.Add(Lang.GetValue(MoudleName.wheel, "wantedAttack"));
                    richTextList.Add("$" + DataUtils.SplitNum(data.wantedBonus));
                }
                richTextList.Add(rewardText);
                richTextList.Add(bonusText);
                
                // Both answers end in the HOME_WHEEL state: the OK path first shares, directly
                // when connected or otherwise through the WindowMultipleLoves window, and reaches
                // it through ShareEndResult.
                TipManager.Instance.GameAlert2(richTextList, true, (isOK) =>
                {
                    if (isOK)
                    {
                        if(PlayerModelLocator.Instance.wasConnectedFB)
                            ShareManager.Singleton.ShareContent(shareTitle, shareContent, "3", (result) =>
                            {
                                ShareEndResult();
                            });
                        else
                        {
                            WindowManager.ToggleView((int)WindowEnum.WindowMultipleLoves, ShareEndResult);
                        }
                    }
                    else
                    {
                        Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.Run(Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.HomeStateType.HOME_WHEEL);
                    }
                }, Lang.GetValue(MoudleName.common, "brag"), Lang.GetValue(MoudleName.common, "confirm"), shareSprite);
                // These lines don't wait for the alert's answer: gold is refreshed, the island
                // redrawn with post-attack data, the target panel shown and the stage lock
                // released.
                WheelManager.Singleton.RefreshHomeGold(true);
                landItem.SetData(mWheelCharInfo.island, mWheelCharInfo.simpleInfo.flag, true);
                targetCharInfo.Data = mWheelCharInfo.simpleInfo;
                targetCharInfo.IsActive = true;
                GuideManager.Singleton.OpenStageLock(false);
                // The attack face UI is hidden one second later; the null check covers a failed
                // cast above.
                GameUtils.DelayExcute(1, () =>
                {
                    if (faceAttack != null)
                        faceAttack.IsActive = false;
                });
            });
        }

        /// <summary>
        /// Common end point of both share paths.
        /// </summary>
        private void ShareEndResult()
        {
            Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.Run(Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.HomeStateType.HOME_WHEEL);
        }
        /// <summary>
        /// The null default lets OnShow call this directly; only the notification path, with a
        /// message, shows the buttons here.
        /// </summary>
        private void SCWheelResultAttack(MessageObject eb = null)
        {
            // Releases the stage lock and cancels the OnFire fallback, as an attack result does,
            // before loading the target.
            GuideManager.Singleton.OpenStageLock(false);
            if(attackTimer != null)
                DelayManager.Instance.Destroy(attackTimer);
            mWheelCharInfo = WheelModelLocator.Instance.attackEventCharInfo;
            targetCharInfo.IsActive = false;
            landItem.SetData(mWheelCharInfo.island, mWheelCharInfo.simpleInfo.flag, true);
            if(eb != null)
                UpdateClickState(true);
        }

        /// <summary>
        /// Show mode places each button over its building and reveals those with something to
        /// attack; hide mode hides the active buttons. playHideEffect and buildType are used only
        /// when hiding.
        /// </summary>
        public void UpdateClickState(bool isShow = true, bool playHideEffect = false, int buildType = 1)
        {
            if (isShow)
            {
                int normalCount = 0;
                int clickItemIndex = 0;
                foreach (MBuilding building in mWheelCharInfo.island.buildings)
                {
                    // A building with state 2 or level 0 counts as having nothing to attack, and
                    // its button stays hidden.
                    bool normal = building.state == 2 || building.level == 0;
                    // Button index comes from the type, matching the type i+1 assignment in
                    // OnInitComponents; types above 5 get no button.
                    int clickIndex = building.type - 1;
                    if (clickBtns.Length > clickIndex)
                    {
                        UIFireClickItem clickItem = clickBtns[clickIndex];
                        if (clickItem != null)
                        {
                            clickItem.ViewRoot.transform.position = landItem.GetTransform(building.type).position;
                            if (!normal)
                            {
                                // clickItemIndex counts only revealed buttons, so reveals are
                                // spaced 0.2 seconds apart in building order: 0, 0.2, 0.4 and so
                                // on.
                                clickItem.PlayShowEffect(clickItemIndex);
                                clickItemIndex++;
                            }
                            else
                                clickItem.IsActive = false;
                        }
                    }
                    if (normal)
                        normalCount++;
                }
                // With no attackable building the empty-island bubble shows; this also happens for
                // an empty buildings list, where 0 >= 0.
                if (normalCount >= mWheelCharInfo.island.buildings.Count)
                {
                    Widget.BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.wheel, "emptyIsland"));
                }
            }
            else
            {
                // Orders active buttons with the buildType button first, e.g. active buttons 0, 2,
                // 3 and buildType 3 give [2, 0, 3], hidden with delays 0, 0.2 and 0.4; the first
                // in the list gets the click effect even if the buildType button wasn't active.
                List<UIFireClickItem> firedBtns = new List<UIFireClickItem>();
                int widgeIndex = 0;
                foreach (UIFireClickItem btn in clickBtns)
                {
                    if (btn.IsActive)
                    {
                        if (widgeIndex == buildType - 1)
                            firedBtns.Insert(0, btn);
                        else
                            firedBtns.Add(btn);
                    }
                    widgeIndex++;
                }
                widgeIndex = 0;
                foreach (UIFireClickItem btn in firedBtns)
                {
                    btn.PlayHideEffect(widgeIndex, playHideEffect, widgeIndex == 0);
                    widgeIndex++;
                }
            }
        }

        private void OnFire(BuildingType type)
        {
            CSAttack attack = new CSAttack();
            // The request carries the target's id, its island id and the clicked button's type as
            // buildingId.
            attack.charId = mWheelCharInfo.id;
            attack.islandId = mWheelCharInfo.island.id;
            attack.buildingId = (int)type;
            NetManager.SendMessage(attack);
            // The lock stays on until SCAttackResult or SCWheelResultAttack releases it, or the
            // timer below does after 5 seconds.
            GuideManager.Singleton.OpenStageLock(true);
            attackTimer = GameUtils.DelayExcute(5, () =>
            {
                GuideManager.Singleton.OpenStageLock(false);
            });
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Clears the pet that SCAttackResult shows for effect 2.
            if (petItem != null)
                petItem.Clear();
        }
    }

    /// <summary>
    /// One fire button: a flag sprite per building type, a pop-in scale tween, an idle width and
    /// height tween, and a click effect.
    /// </summary>
    class UIFireClickItem : UIView
    {
        private TweenScale tweenScale;
        private TweenWidth tweenWidth;
        private TweenHeight tweenHeight;
        private UISprite flagSprite;

        private BuildingType type;
        private Action<BuildingType> callBack;
        private UIEffect clickEffect;

        public UIFireClickItem()
        {
            Load("Home/UIFireClickItem", null);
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
            AddMouseClickEvent(ViewRoot, OnFire);
        }

        /// <summary>
        /// Forwards the stored type to the callback given to SetData; clicks before SetData do
        /// nothing.
        /// </summary>
        void OnFire(object sender, EventArgs e)
        {
            if (callBack != null)
            {
                callBack(type);
            }
        }

        public void SetData(BuildingType buildingType, Action<BuildingType> callBack)
        {
            type = buildingType;
            this.callBack = callBack;
            // Registered with UIMenuManager under a per-type key, btn_attack_select1 to
            // btn_attack_select5, with OnFire as its click action.
            UIMenuManager.Singleton.AddUI("btn_attack_select" + (int)buildingType, new UIPointData(ViewRoot, OnFire));
            string spriteName = string.Empty;
            // Types outside these five cases leave the sprite name empty.
            switch (buildingType)
            {
                case BuildingType.scenery:
                    spriteName = "icon_flag1";
                    break;
                case BuildingType.building:
                    spriteName = "icon_flag2";
                    break;
                case BuildingType.decorate:
                    spriteName = "icon_flag4";
                    break;
                case BuildingType.traffic:
                    spriteName = "icon_flag5";
                    break;
                case BuildingType.person:
                    spriteName = "icon_flag3";
                    break;
            }
            flagSprite.spriteName = spriteName;
        }

        /// <summary>
        /// Hides the button, then after showIndex * 0.2 seconds pops it in from tween factor 0 and
        /// switches to the idle tweens when the scale tween ends. The finished list is cleared
        /// before adding and again inside the handler, so the handler runs once per show.
        /// </summary>
        public void PlayShowEffect(int showIndex)
        {
            IsActive = false;
            GameUtils.DelayExcute(showIndex * 0.2f, () =>
            {
                AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.appear);
                IsActive = true;
                tweenScale.enabled = true;
                tweenWidth.enabled = false;
                tweenHeight.enabled = false;
                ViewRoot.transform.localScale = new UnityEngine.Vector3(120, 120);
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
        /// With effect, after hideIndex * 0.2 seconds the scale tween plays backwards from factor 1
        /// and deactivates the button at its end; the button flagged click also spawns a one-second
        /// effect drawn one render queue above its parent. Without effect it deactivates at once.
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
                    ViewRoot.transform.localScale = new UnityEngine.Vector3(120, 120);
                    tweenScale.tweenFactor = 1;
                    tweenScale.PlayReverse();
                    tweenScale.AddOnFinished(() =>
                    {
                        tweenScale.onFinished.Clear();
                        IsActive = false;
                    });
                    if (click)
                    {
                        clickEffect.Load("eff_007_genggaigongjimubiao_gongji_storage", null);
                        clickEffect.SetShaderRenderQueue(clickEffect.ParnetRenderQueue + 1, false);
                        clickEffect.CustomDestroy(1f);
                    }
                });
            }
            else
            {
                IsActive = false;
            }
        }

        /// <summary>
        /// Idle state: scale tween off, width and height tweens on; the show and hide paths turn
        /// these off again before scaling.
        /// </summary>
        public void PlayNormalEffect()
        {
            tweenScale.enabled = false;
            tweenWidth.enabled = true;
            tweenHeight.enabled = true;
        }
    }
}
