/*
 * Runs the attack-target window. It shows the current target's portrait, name, star count and
 * bounty marker, lets the player pick a new target from a revenge list or a friend list, and plays
 * the cannon shot at an island building. OnInitComponents wires the widgets once, and OnShow
 * resets the panel and plays the cannon's entrance. The two toggles share one sliding list panel
 * through ListShowAnim and ListHideAnim, with isOpenState recording whether it is slid out. The
 * friend list arrives asynchronously: OnFriend sends a request, and the SCWheelFriendList
 * subscription made in OnAttachEvent fills the list when the reply comes.
 */
namespace Assets.Scripts.Game.Moudles.Home
{
    using Assets.Scripts.Core.Audio;
    using static Assets.Scripts.Core.Audio.EffectAudioDefine;
    using Assets.Scripts.Core.Load;
    using Assets.Scripts.Core.Manager;
    using Assets.Scripts.Core.World;
    using Assets.Scripts.Core.World.RenderUI;
    using Assets.Scripts.Core.World.UI;
    using Assets.Scripts.Core.World.View;
    using Assets.Scripts.Game.Manager;
    using Assets.Scripts.Game.Message;
    using Assets.Scripts.Game.Moudles.Friend;
    using Assets.Scripts.Game.Net;
    using Assets.Scripts.Game.UI;
    using Assets.Scripts.Game.Utils;
    using Assets.Scripts.Game.Widget;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    internal class FaceAttack : MoveWindow
    {
        internal static bool needPlayItemAnim;

        private UIPlayerImageItem charImageItem;
        private UILabel starLabel;
        private UILabel nameLabel;
        private GameObject wantedRoot;
        private UILabel wantedRewardLabel;

        private UISprite blockBgSprite;
        private ToggleButton friendBtn;
        private ToggleButton revengeBtn;
        private UILabel guideTipLabel;
        private IconButton closeBtn;
        private UIMoveList list;
        /// <summary>
        /// True while the move content is slid out. ListShowAnim slides it only when this is false,
        /// and ListHideAnim clears it.
        /// </summary>
        private bool isOpenState;
        private ConnectFaceBook connectFaceBook;
        /// <summary>
        /// Set to 0 when the revenge list is filled and to 1 when the friend list is filled, so
        /// readers can tell which list is showing.
        /// </summary>
        internal static int selectIndex = 0;

        private UIEffect changeEffect;
        private UIEffect shieldEffect;
        private UIEffect hitEffect;

        private Animation fireAnimation;
        private FrameAnimation bombAnim;
        private FrameAnimation bulletAnim;
        /// <summary>
        /// Pivot that carries the cannon while it aims. Its TweenRotation turns the barrel in
        /// ShotAnim.
        /// </summary>
        private Transform fireParent;
        private TweenRotation fireRotation;
        private TweenPosition bulletPosition;
        private UISprite tailSprite;
        private UISprite aimSprite;

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            this.startShowTop = true;
            this.startShowMove = false;

            this.charImageItem = new UIPlayerImageItem();
            this.charImageItem.SetParent(this.FindChild("TopContent").transform);
            this.charImageItem.LocalPostion = new Vector3(-255, -97);
            this.charImageItem.Size = 96;
            this.blockBgSprite = this.FindChildComponent<UISprite>("Sprite_BlockBg");


            this.fireParent = this.FindChild("Paoparent").transform;
            this.fireRotation = this.fireParent.gameObject.GetComponent<TweenRotation>();
            // The cannon prefab arrives through a callback, so fireAnimation stays null until it
            // loads. It is stopped right away so nothing plays until OnShow starts it, given its
            // own UIPanel, and put first among ViewRoot's children.
            AssetsManager.Instance.LoadAnimationPrefab("pao/AnimationPao", (p) =>
            {
                if(p != null)
                {
                    var obj = GameObject.Instantiate(p) as GameObject;
                    obj.transform.parent = this.ViewRoot.transform;
                    obj.transform.localScale = Vector3.one;
                    this.fireAnimation = obj.GetComponent<Animation>();
                    this.fireAnimation.Stop();
                    obj.AddComponent<UIPanel>();
                    this.fireAnimation.transform.SetSiblingIndex(0);
                }
            }, 1);

            this.bombAnim = this.FindChildComponent<FrameAnimation>("Sprite_Bomb");
            this.bulletAnim = this.FindChildComponent<FrameAnimation>("Sprite_Bullet");

            this.changeEffect = new UIEffect(this.FindChild("Effect_ChangeTarget").transform);
            this.shieldEffect = new UIEffect(this.FindChild("Effect_Shield").transform);
            this.hitEffect = new UIEffect(this.FindChild("Effect_Hit").transform);

            this.tailSprite = this.FindChildComponent<UISprite>("Sprite_Tail");
            // The tail and the aim marker stay hidden until ShotAnim turns them on.
            this.tailSprite.gameObject.SetActive(false);

            this.aimSprite = this.FindChildComponent<UISprite>("Sprite_Aim");
            this.aimSprite.gameObject.SetActive(false);

            // This tween moves the bullet along its parent's local y axis during a shot.
            this.bulletPosition = this.bulletAnim.GetComponent<TweenPosition>();

            this.starLabel = this.FindChildComponent<UILabel>("Label_Star");

            this.nameLabel = this.FindChildComponent<UILabel>("Label_Name");
            this.guideTipLabel = this.FindChildComponent<UILabel>("Label_GuideTip");
            this.friendBtn = this.FindChildComponent<ToggleButton>("ToggleButton_Friend");
            this.revengeBtn = this.FindChildComponent<ToggleButton>("ToggleButton_Revenge");

            this.revengeBtn.Label = Lang.GetValue(MoudleName.wheel, "btnRevenge");


            this.friendBtn.Label = Lang.GetValue(MoudleName.wheel, "btnFriend");
            this.guideTipLabel.text = Lang.GetValue(MoudleName.wheel, "guideAttackTip");
            this.guideTipLabel.gameObject.SetActive(false);

            this.closeBtn = this.FindChildComponent<IconButton>("IconButton_Close");

            this.list = this.FindChildComponent<UIMoveList>("List");
            // Choosing a row in the list retargets the attack through OnAttack.
            this.list.onChange += this.OnAttack;

            // Each toggle clears the other through ResetOtherBtn, so at most one of them stays
            // selected.
            this.revengeBtn.OnChange += this.OnRevenge;
            this.friendBtn.OnChange += this.OnFriend;

            UIView.AddMouseClickEvent(this.closeBtn.gameObject, this.OnClose);

            this.list.gameObject.SetActive(false);


            // The Facebook connect prompt gets Hide as its callback and sits 650 units below the
            // move content. OnFriend makes it active only when the player has not connected.
            this.connectFaceBook = new ConnectFaceBook(this.Hide);
            this.connectFaceBook.Show(this.FindChild("MoveContent").transform);
            this.connectFaceBook.LocalPostion = new Vector3(0, -650, 0);

            this.wantedRoot = this.FindChild("WantedRoot");
            this.wantedRewardLabel = this.FindChildComponent<UILabel>("Label_WantedReward");
            // The bounty reward text is set once, here, from the manager's extra gold value.
            this.wantedRewardLabel.text = "+" + DataUtils.FormatRound(WantedManager.Singleton.WantedExtraGold);
            // Guide hooks: the revenge point selects the revenge toggle, and the second-attack
            // animation disables the friend button.
            UIMenuManager.Singleton.AddUI("btn_attack_revenge", new UIPointData(this.revengeBtn.gameObject, (o, e) => { this.revengeBtn.IsSelected = true; }));
            UIMenuManager.Singleton.AddAnimation("anim_secondattack", new AnimationData(this.ViewRoot, () => { this.GuideSecondHideButton(true); }, 0));
        }

        protected override void OnShow()
        {
            base.OnShow();
            // The bullet is moved up to ViewRoot's parent for its entrance. The zidan completion
            // callback below hides it and puts it back under the cannon pivot, which is where
            // ShotAnim expects it.
            this.bulletAnim.transform.localScale = Vector3.one;
            this.bulletAnim.gameObject.SetActive(true);
            this.bulletAnim.transform.parent = this.ViewRoot.transform.parent;
            this.bulletAnim.ResetToBeginning();
            this.bulletAnim.style = UITweener.Style.Loop;
            this.bulletAnim.snap = false;
            this.bulletAnim.Play();

            AssetsManager.Instance.LoadUiAtlas("Spine/BombAnimation/BombAnimationAtlas", (p) =>
            {
                this.bombAnim.GetComponent<UISprite>().atlas = p;
                this.bulletAnim.GetComponent<UISprite>().atlas = p;
                this.tailSprite.atlas = p;
            }, 1);

            // The cannon is returned to ViewRoot here because ShotAnim moves it under the pivot
            // and puts it back only after a delay.
            this.fireAnimation.transform.SetSiblingIndex(0);

            this.fireAnimation.transform.parent = this.ViewRoot.transform;

            // tiandan plays once, then ready loops until ShotAnim plays attack.
            MoveManager.Singleton.PlayAnimation(this.fireAnimation.gameObject, "tiandan", false, () =>
            {
                MoveManager.Singleton.PlayAnimation(this.fireAnimation.gameObject, "ready", false, null, WrapMode.Loop, true);
                SceneHome h = SceneManager.Instance.GetScene((int)SceneManager.SceneType.Home) as SceneHome;
            }, WrapMode.Once, true);

            MoveManager.Singleton.PlayAnimation(this.bulletAnim.gameObject, "zidan", false, () =>
            {
                this.bulletAnim.gameObject.SetActive(false);
                this.bulletAnim.transform.parent = this.fireParent;
            }, WrapMode.Once, true);

            // Clears whatever an earlier shot or open list left on screen, so each showing starts
            // with the list closed and no toggle panel slid out.
            this.bombAnim.gameObject.SetActive(false);
            this.tailSprite.gameObject.SetActive(false);


            this.list.gameObject.SetActive(false);
            this.connectFaceBook.IsActive = false;
            this.isOpenState = false;
            this.wantedRoot.SetActive(false);

            this.blockBgSprite.gameObject.SetActive(false);
            this.blockBgSprite.gameObject.SetActive(false);

            // The header comes from the current attack event's target. When there is none, the
            // labels keep their previous values.
            MWheelCharInfo wheelCharInfo = Assets.Scripts.Game.Message.ModelLocator.WheelModelLocator.Instance.attackEventCharInfo;
            if (wheelCharInfo != null)
            {
                MWheelSimpleInfo simpleInfo = wheelCharInfo.simpleInfo;
                bool isVIP = simpleInfo.isVip;
                this.charImageItem.SetData(simpleInfo.icon, simpleInfo.channelUserId, isVIP);
                this.nameLabel.color = Color.white;
                this.nameLabel.text = RoleManager.Singleton.GetNameColorByVIP(isVIP, simpleInfo.name);
                this.starLabel.text = simpleInfo.star.ToString();

                bool currentItemIsWanted = false;
                // The loop stops at the entry matching the current target. An empty enemy list leaves the bounty
                // marker hidden.
                foreach(MEnemyInfo info in Assets.Scripts.Game.Message.ModelLocator.WheelModelLocator.Instance.attackMEnemyInfos)
                {
                    if(info.channelUserId == simpleInfo.channelUserId)
                    {
                        currentItemIsWanted = info.isWanted;
                        break;
                    }
                }
                this.wantedRoot.SetActive(currentItemIsWanted);
            }
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            NotificationManager.Instance.Subscribe("SCWheelFriendList", this.SCWheelFriendList);
        }
        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCWheelFriendList", this.SCWheelFriendList);
        }

        /// <summary>
        /// Handles a row choice. It closes the list, asks the server for the chosen enemy's details
        /// by enemyId, plays the change-target effect, and updates the header from the row's own
        /// data without waiting for a reply.
        /// </summary>
        private void OnAttack()
        {
            ListHideAnim();
            MEnemyInfo info = this.list.SelectedData as MEnemyInfo;
            CSCharInfo charInfo = new CSCharInfo();
            charInfo.charId = info.enemyId;
            NetManager.SendMessage(charInfo);
            this.changeEffect.Load("eff_007_genggaigongjimubiao_gongji_storage");
            // One above the parent's render queue so the effect draws over the panel it sits in.
            this.changeEffect.SetShaderRenderQueue(this.changeEffect.ParnetRenderQueue + 1);
            this.changeEffect.CustomDestroy(1);
            bool isVIP = info.isVip;
            this.charImageItem.SetData(info.icon, info.channelUserId, isVIP);
            this.nameLabel.color = Color.white;
            this.nameLabel.text = RoleManager.Singleton.GetNameColorByVIP(isVIP, info.name);
            this.starLabel.text = info.star.ToString();
        }

        /// <summary>
        /// Selecting revenge silently clears the friend toggle, shows the blocking background,
        /// slides the panel out if needed, then fills the list from the stored enemy list.
        /// Deselecting it closes everything.
        /// </summary>
        private void OnRevenge(ToggleButton toggle)
        {
            if (this.revengeBtn.IsSelected)
            {
                this.ResetOtherBtn(this.friendBtn, this.OnFriend);
                this.connectFaceBook.IsActive = false;
                this.list.gameObject.SetActive(false);
                this.blockBgSprite.gameObject.SetActive(true);
                this.ListShowAnim(() =>
                {
                    this.list.gameObject.SetActive(true);
                    this.connectFaceBook.IsActive = false;
                    selectIndex = 0;
                    {
                        // The revenge list comes straight from the model, so it needs no server
                        // round trip, unlike the friend list.
                        this.list.SetDataProvider<AttackRevengeItem, MEnemyInfo>(Message.ModelLocator.WheelModelLocator.Instance.attackMEnemyInfos, -1);
                    }
                });
            }
            else
            {
                this.ListHideAnim();
            }
        }
        /// <summary>
        /// Like OnRevenge, but the list is not filled here. Connected players send a friend-list
        /// request and SCWheelFriendList fills the list on reply; the others see the connect prompt
        /// instead.
        /// </summary>
        private void OnFriend(ToggleButton toggle)
        {
            if (this.friendBtn.IsSelected)
            {
                this.ResetOtherBtn(this.revengeBtn, this.OnRevenge);
                this.connectFaceBook.IsActive = false;
                this.list.gameObject.SetActive(false);
                this.blockBgSprite.gameObject.SetActive(true);
                this.ListShowAnim(() =>
                {
                    if (Message.ModelLocator.PlayerModelLocator.Instance.wasConnectedFB)
                    {
                        NetManager.SendMessage(new CSWheelFriendList());
                    }
                    else
                    {
                        this.connectFaceBook.IsActive = true;
                    }
                });
            }
            else
            {
                this.ListHideAnim();
            }
        }

        //好友列表
        private void SCWheelFriendList(MessageObject eb)
        {
            // Sorts the friends by attackTimes, most first; for example counts 3, 7, 1 become 7,
            // 3, 1. The sort works in place on the same list, so msg.enemyList passed below is
            // already sorted.
            SCWheelFriendList msg = eb.MsgValue as SCWheelFriendList;
            selectIndex = 1;
            this.list.gameObject.SetActive(true);
            {
                List<MEnemyInfo> enemyList = msg.enemyList;
                enemyList.Sort(delegate(MEnemyInfo left, MEnemyInfo right)
                {
                    return right.attackTimes.CompareTo(left.attackTimes);
                });
                this.list.SetDataProvider<AttackRevengeItem, MEnemyInfo>(msg.enemyList, -1);
            }
        }

        private void OnClose(object sender, EventArgs e)
        {
            this.ListHideAnim();
        }

        /// <summary>
        /// Clears a toggle without running its handler. The handler is detached around the
        /// assignment so that clearing the selection does not call ListHideAnim or reopen anything.
        /// </summary>
        private void ResetOtherBtn(ToggleButton toggle, Action<ToggleButton> change)
        {
            if (toggle.IsSelected)
            {
                toggle.OnChange -= change;
                toggle.IsSelected = false;
                toggle.OnChange += change;
            }
        }

        /// <summary>
        /// Slides the panel out only on the first open and runs callBack after the slide. When the
        /// panel is already open, for example when switching from revenge to friend, callBack runs
        /// at once with no animation.
        /// </summary>
        private void ListShowAnim(Action callBack)
        {
            if (!this.isOpenState)
            {
                this.isOpenState = true;
                this.list.gameObject.SetActive(false);
                this.ShowMoveContent(true, callBack);
            }
            else
            {
                if (callBack != null)
                {
                    callBack();
                }
            }
        }

        /// <summary>
        /// Closes the panel and clears both toggles silently. It runs on close, on a row choice,
        /// and when a toggle is deselected.
        /// </summary>
        private void ListHideAnim()
        {
            this.isOpenState = false;
            this.ResetOtherBtn(this.friendBtn, this.OnFriend);
            this.ResetOtherBtn(this.revengeBtn, this.OnRevenge);
            this.list.gameObject.SetActive(false);
            this.blockBgSprite.gameObject.SetActive(false);
            this.ShowMoveContent(false);
        }

        /// <summary>
        /// Plays a full shot at the building picked by buildingType. A result of 1 or 2 counts as
        /// shielded and picks the shield effects and sound. The steps are timed: aim for the
        /// rotation tween's duration, fire, sound at 0.7 s, bullet at 1 s, impact when zidan_send
        /// ends. Complete runs at impact, before the cannon has rotated back.
        /// </summary>
        public void ShotAnim(int result, IsLandItem landItem, int buildingType, Action Complete)
        {
            Transform targetBuild = landItem.GetBuidingPosition(buildingType);
            Vector3 targetPos = landItem.GetBuildAttackPosition(buildingType);
            bool isShield = (result == 1 || result == 2);
            // The cannon is moved under the pivot so it turns with the rotation tween.
            this.fireAnimation.transform.parent = this.fireParent;
            this.aimSprite.gameObject.SetActive(true);
            this.aimSprite.transform.position = targetPos;
            MoveManager.Singleton.PlayAnimation(this.aimSprite.gameObject, "Attack_Aim", false, () =>
            {
                this.aimSprite.gameObject.SetActive(false);
            }, WrapMode.Once, true);
            // The aim angle is the angle between the line from target to cannon and the line from
            // world origin to cannon. Example: cannon at (0,-1) and target at (1,0) give
            // directions (-0.707,-0.707) and (0,-1), a dot of 0.707 and an angle of 45 degrees.
            var dir1 = Vector3.Normalize(this.fireParent.transform.position - targetPos);
            var dir2 = Vector3.Normalize(this.fireParent.transform.position);
            var dotValue = Vector3.Dot(dir1, dir2);
            var dgree = Mathf.Acos(dotValue) * Mathf.Rad2Deg;
            Vector3 targetRotation = Vector3.zero;
            int direction = 0;
            float time = 0;
            // With no angle, time stays 0, so the shot starts at once and the rotate-back and
            // reset delays are also 0.
            bool needRotation = dgree > 0;
            if (needRotation)
            {
                // A target to the right turns the barrel by a negative z angle and sets direction
                // 1; otherwise the angle is positive and direction is -1. In the example the
                // target's x of 1 is right of 0, so z becomes -45.
                if (targetPos.x > this.fireParent.transform.position.x)
                {
                    targetRotation = new Vector3(0, 0, -1 * dgree);
                    direction = 1;
                }
                else
                {
                    targetRotation = new Vector3(0, 0, dgree);
                    direction = -1;
                }
                this.fireRotation.enabled = true;
                this.fireRotation.to = targetRotation;
                // tweenFactor is reset so each shot rotates from the rest pose toward the new
                // target.
                this.fireRotation.tweenFactor = 0f;
                this.fireRotation.PlayForward();
                time = this.fireRotation.duration;
            }
          
       
            GameUtils.DelayExcute(time, delegate()
            {
                this.fireAnimation.Play("attack");

                GameUtils.DelayExcute(0.7f, () =>
                {
                    if (!isShield)
                    {
                        AudioManager.Instance.PlayEffectSound(AudioEffectSoundType.attack_03, false);
                    }
                    else
                    {
                        AudioManager.Instance.PlayEffectSound(AudioEffectSoundType.attack_04, false);
                    }
                });
                GameUtils.DelayExcute(1, delegate()
                {
                    // The bomb flash plays once and hides itself. OnComplete is then cleared so a
                    // later play does not run this callback again.
                    this.bombAnim.gameObject.SetActive(true);
                    this.bombAnim.ResetToBeginning();
                    this.bombAnim.style = UITweener.Style.Once;
                    this.bombAnim.snap = true;
                    this.bombAnim.Play();
                    this.bombAnim.OnComplete = () =>
                    {
                        this.bombAnim.gameObject.SetActive(false);
                        this.bombAnim.OnComplete = null;
                    };

                    this.bulletAnim.gameObject.SetActive(true);
                    this.bulletAnim.ResetToBeginning();
                    this.bulletAnim.style = UITweener.Style.Loop;
                    this.bulletAnim.Play();

                    this.tailSprite.gameObject.SetActive(true);
                    // pos2 is read by placing the bullet on the target and reading its local
                    // position back. Only the y parts are kept, so the bullet travels straight
                    // along the parent's local y axis, which the pivot rotation has lined up with
                    // the target.
                    var pos1 = this.bulletAnim.transform.localPosition;
                    this.bulletAnim.transform.position = targetPos;
                    var pos2 = this.bulletAnim.transform.localPosition;
                    this.bulletPosition.from = new Vector3(0, pos1.y);
                    this.bulletPosition.to = new Vector3(0, pos2.y);
                    this.bulletPosition.enabled = true;
                    this.bulletPosition.tweenFactor = 0f;
                    this.bulletPosition.PlayForward();

                    MoveManager.Singleton.PlayAnimation(
                        this.bulletAnim.gameObject,
                        "zidan_send",
                        false,
                        () =>
                        {
                            this.bulletAnim.gameObject.SetActive(false);
                            this.tailSprite.gameObject.SetActive(false);
                            // The bullet leaves the pivot before the pivot turns back, so it does
                            // not swing with it.
                            this.bulletAnim.transform.parent = this.ViewRoot.transform;

                            if (!isShield)
                            {
                                // An unshielded hit plays the hit effect at the target and shakes
                                // both the building and the whole island.
                                this.hitEffect.Transform.position = targetPos;
                                this.hitEffect.Load("eff_008_gongji_hit");
                                this.hitEffect.SetShaderRenderQueue(this.hitEffect.ParnetRenderQueue + 1);
                                this.hitEffect.CustomDestroy(2);
                                MoveManager.Singleton.PlayAnimation(targetBuild.gameObject, "IsLand_BuidAttack");
                                MoveManager.Singleton.PlayAnimation(landItem.ViewRoot, "IsLand_Shake");
                            }
                            else
                            {
                                this.shieldEffect.Load("eff_010_gongji_hit_1");
                                this.shieldEffect.Transform.localPosition = new Vector3(0, 50, 0);
                                this.shieldEffect.SetShaderRenderQueue(this.shieldEffect.ParnetRenderQueue + 1);
                                this.shieldEffect.CustomDestroy(2);
                                Vector3 localPosition = Vector3.zero;
                                // For a shielded hit, aims above 5 degrees put the second hit
                                // effect 130 units to the side the cannon turned, at height 70;
                                // smaller angles centre it at height 150.
                                if (dgree > 5f)
                                {
                                    if (direction == 1)
                                    {
                                        localPosition = new Vector3(130, 70);
                                    }
                                    else if (direction == -1)
                                    {
                                        localPosition = new Vector3(-130, 70);
                                    }
                                }
                                else
                                {
                                    localPosition = new Vector3(0, 150);
                                }

                                this.hitEffect.Transform.localPosition = localPosition;
                                this.hitEffect.Load("eff_010_gongji_hit_2");
                                // Two above the parent's render queue, one higher than the shield
                                // effect, so the hit draws over the shield.
                                this.hitEffect.SetShaderRenderQueue(this.hitEffect.ParnetRenderQueue + 2);
                                this.hitEffect.CustomDestroy(2);
                            }
                            if (needRotation)
                            {
                                this.fireRotation.enabled = true;
                                this.fireRotation.tweenFactor = 1f;
                                // Plays the same rotation backward from its end back to the rest
                                // angle.
                                this.fireRotation.PlayReverse();
                            }

                            if (Complete != null)
                            {
                                Complete();
                            }
                            // After the rotate-back time the angle is forced to zero and the
                            // cannon goes back under ViewRoot, ready for the next OnShow or shot.
                            GameUtils.DelayExcute(time, delegate()
                            {
                                this.fireParent.transform.localEulerAngles = new Vector3(0, 0, 0);
                                this.fireAnimation.transform.parent = this.ViewRoot.transform;
                            });
                        }, WrapMode.Once, false);
                });
            });
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Releases the bomb atlas loaded in OnShow and returns both guide states to normal.
            GameUtils.UnloadAtlas(this.ViewRoot, false, "BombAnimationAtlas");
            this.GuideFirstHideButton(false);
            this.GuideSecondHideButton(false);
        }

        /// <summary>
        /// True shows the guide tip and hides both toggles; false reverses it. The null checks let
        /// it be called before the components exist.
        /// </summary>
        public void GuideFirstHideButton(bool hide)
        {
            if (this.guideTipLabel != null)
            {
                this.guideTipLabel.gameObject.SetActive(hide);
            }
            if (this.revengeBtn != null)
            {
                this.revengeBtn.gameObject.SetActive(!hide);
            }
            if (this.friendBtn != null)
            {
                this.friendBtn.gameObject.SetActive(!hide);
            }
        }
        /// <summary>
        /// True disables the friend toggle and grays it out; false enables it again.
        /// </summary>
        public void GuideSecondHideButton(bool hide)
        {
            if (this.friendBtn != null)
            {
                this.friendBtn.isEnabled = !hide; 
                StyleManager.Singleton.SetButtonGray(this.friendBtn.gameObject, hide);
            }
        }
    }
}
