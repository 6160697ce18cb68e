/*
 * Shows the player's island and drives the building, repair and map-change animations from server
 * notifications. OnShow requests CSIslandInfo. SCIslandInfo fills landItem, shows or hides one
 * BuildRepairBtn per building type, and registers the flag intro animation that finally enables
 * the build button. SCUpdateBuilding plays BuildRepair and BuildStar on a timed sequence and
 * updates the building. OnChangeMapHandler drops the island and opens the map window, and
 * OnPlayNextMap swaps in a new IsLandItem. landItem is the shared current island, and dragging
 * right or guide hooks switch to the wheel state.
 */
using UnityEngine;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.UI.Event;
using Assets.Scripts.Core.World;
using System;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Message;
using System.Collections.Generic;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.Audio;
using Assets.Scripts.Game.Constant;

namespace Assets.Scripts.Game.Moudles.Home
{
    public class SceneMyIsLand:UIWindow
    {
        private IconButton btnBuild;
        /// <summary>
        /// The island currently shown, which is replaced by nextItem at the end of OnPlayNextMap.
        /// </summary>
        private IsLandItem landItem;
        private UISprite landDragSprite;
        /// <summary>
        /// Building, NextBuilding and LastBuilding are the containers that are animated during a
        /// map change.
        /// </summary>
        private GameObject building;
        private UISprite guideBlockBg;   
        private UISprite guideTipSprite;   
        private IsLandItem nextItem;
        private IsLandItem lastItem;
        private GameObject nextBuilding;
        private GameObject lastBuiding;
        private UIEffect shieldEffect;
        /// <summary>
        /// Added to the shield container so that particle size can follow this window's scale.
        /// </summary>
        private ParticleScale particleScale;
        public SceneMyIsLand():base()
        {
            this.Load("Home/Scene_MyLand");
        }


        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            btnBuild = this.FindChildComponent<IconButton>("BtnBuild");
            // The build button stays hidden until the flag intro animation or a map transition
            // finishes and calls SetBuild(true).
            btnBuild.gameObject.SetActive(false);
            building = FindChild("Building");
            nextBuilding = FindChild("NextBuilding");
            lastBuiding = FindChild("LastBuilding");
            //Create Shield Effect
            var shieldContainer = FindChild("Effect_Shield").transform;
            shieldEffect = new UIEffect(shieldContainer);
            particleScale = shieldContainer.gameObject.AddComponent<ParticleScale>();

            landItem = new IsLandItem(building.transform, new Vector3(0, -50), Vector3.one);
           
            landDragSprite = this.FindChildComponent<UISprite>("Sprite_LandDrag");
            UIView.AddMouseDragEvent(FindChild("Sprite_LandDrag"), OnLandDrag);
            UIView.AddMouseClickEvent(btnBuild.gameObject, OnPlayHandler);
            // Holds one repair button per building type, created the first time it is needed and
            // reused afterwards.
            buidDic = new Dictionary<int, BuildRepairBtn>();
            // These four subscriptions are made once here, and unlike the flag and shield ones
            // they are not undone by OnDetachEvent.
            NotificationManager.Instance.Subscribe(NotificationType.SCISLANDINFO, SCIslandInfo);
            NotificationManager.Instance.Subscribe(NotificationType.SCUPDATEBUILDING, SCUpdateBuilding);
            NotificationManager.Instance.Subscribe(NotificationType.SCNEW_ISLANDINFO, OnChangeMapHandler);
            NotificationManager.Instance.Subscribe(NotificationType.CHANG_PLAYNEXTMAP, OnPlayNextMap);
            guideBlockBg = this.FindChildComponent<UISprite>("Sprite_GuideBlockBg");
            guideTipSprite = this.FindChildComponent<UISprite>("Sprite_GuideTip");
            // Called with no step, which hides the guide blocking background.
            this.GuideHideBuildBtn();
            guideTipSprite.gameObject.SetActive(false);
            // Guide hooks: the guided click opens play and hides the block, the button animation
            // reveals the button with step 2, the unforced hook only opens play, and the last hook
            // moves to the wheel state.
            UIMenuManager.Singleton.AddUI("btn_build", 
				new UIPointData(this.btnBuild.gameObject, delegate(object o, System.EventArgs e) {
					OnPlayHandler(o, e);
					this.GuideHideBuildBtn();
				})
			);
            UIMenuManager.Singleton.AddAnimation("anim_build_button", new AnimationData(btnBuild.gameObject,
				() => { this.GuideHideBuildBtn(2); }, 1.5f, 0f));
            UIMenuManager.Singleton.AddUI("btn_build_unforce",
				new UIPointData(this.btnBuild.gameObject, OnPlayHandler));
            UIMenuManager.Singleton.AddUI("btn_build_to_wheel",
            new UIPointData(ViewRoot, (o, e) => { MyIsLandMoveWheel(); },0,1));
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Re-enabled here because MyIsLandMoveWheel hides the drag area when leaving.
            this.landDragSprite.gameObject.SetActive(true);
            // The reply arrives at SCIslandInfo.
            NetManager.SendMessage(new CSIslandInfo());
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            PlayerModelLocator.Instance.Subscribe("flag", UpdatePlayerFlag);
            NotificationManager.Instance.Subscribe("PlayShieldEffect", PlayShieldEffect);
        }
        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            PlayerModelLocator.Instance.UnSubscribe("flag", UpdatePlayerFlag);
            NotificationManager.Instance.UnSubscribe("PlayShieldEffect", PlayShieldEffect);
        }

        private void UpdatePlayerFlag(object value)
        {
            if (landItem != null)
            {
                landItem.UpdateFlag(PlayerModelLocator.Instance.flag + string.Empty);
            }
        }

        private Dictionary<int, BuildRepairBtn> buidDic; 
        private SCIslandInfo isLandInfo;
        private void SCIslandInfo(MessageObject eb)
        {
            SCIslandInfo msg = eb.MsgValue as SCIslandInfo;
            this.landItem.SetData(msg.island,
                                  PlayerModelLocator.Instance.flag, true);
            //hide repair btn
            var buildingCount = msg.island.buildings.Count;
            // State 1 shows the type's repair button, creating it under the building's transform
            // the first time. State 2 hides the button if one exists, and other states leave it
            // unchanged. Example: type 3 at state 1 gets a new button, and a later info with type
            // 3 at state 2 hides that same button.
            for (int i = 0; i < buildingCount; i++)
            {
                MBuilding item = msg.island.buildings[i];
                if (item.state == 1)
                {
                    if (buidDic.ContainsKey(item.type))
                    {
                        buidDic[item.type].ShowRepairBtn(true);
                    }
                    else
                    {
                        Transform p = landItem.GetTransform(item.type);
                        var repairBtn = new BuildRepairBtn(item.type, item.level);
                        repairBtn.Show(p);
                        buidDic.Add(item.type, repairBtn);
                        buidDic[item.type].ShowRepairBtn(true);
                    }
                }
                else if (item.state == 2)
                {
                    if (buidDic.ContainsKey(item.type))
                    {
                        buidDic[item.type].ShowRepairBtn(false);
                    }
                }
            }
            // Registered as guide animation anim_flag. When it plays, it switches the background
            // effect, shrinks the island to 0.1 and runs Steal_Show. It then brings back the flag,
            // plays the flag animation, enables the build button and runs guide step 1. It relies
            // on scene 2 being the SceneHome.
            UIMenuManager.Singleton.AddAnimation("anim_flag",
            new AnimationData(this.landItem.ViewRoot, () =>
            {
                var sceneHome = SceneManager.Instance.GetScene(2) as SceneHome;
                sceneHome.sceneBgs.SwitchEffect(false, true);
                landItem.ShowFlag(false);
                this.landItem.ViewRoot.transform.localScale = new Vector3(0.1f, 0.1f);
                MoveManager.Singleton.PlayAnimation(this.landItem.ViewRoot, "Steal_Show", false, () =>
                {
                    landItem.ShowFlag(true);
                    this.landItem.PlayFlagAnimation(PlayerModelLocator.Instance.flag);
                    SetBuild(true);
                    GuideHideBuildBtn(1);
                }, WrapMode.Once, true);
            }, 2, 0));
        }

        private void SCUpdateBuilding(MessageObject eb)
        {
            var updateBuilding  = eb.MsgValue as SCUpdateBuilding;
			if (updateBuilding == null) {
				return;
			}
            // The height is read before the building is hidden and is used only for the type 1
            // offset.
            float height = landItem.GetBuildingHeight(updateBuilding.type);
            landItem.HideBuilding(updateBuilding.building);
            if (buidDic.ContainsKey(updateBuilding.type))
            {
                buidDic[updateBuilding.type].ShowRepairBtn(false);
            }
            var tr = landItem.GetBuidingPosition(updateBuilding.type);
            var br = new BuildRepair();
            br.Show(tr.parent);
            // The effect is placed in the building's own parent at the building's local position,
            // so it overlaps the building.
            br.ViewRoot.transform.localPosition = tr.localPosition;
            if (updateBuilding.type == 1)
            {
                // Type 1 raises the effect by max(120, height/2) - 100. Height 300 gives 150, a
                // rise of 50, and height 100 gives 120, a rise of 20.
                var deltaY = Mathf.Max(120f, height /2f);
                br.ViewRoot.transform.localPosition += new Vector3(0, deltaY - 100);
            }
            br.PlayBuildAnimation(updateBuilding.reason);

            // Timeline from here: at 1.5 s the star (only for reason 0) and the new building
            // appear, at 2 s the level check and guide hooks run, and at 3 s the effect is
            // destroyed.
            GameUtils.DelayExcute(1.5f, () =>
            {
                if (updateBuilding.reason == 0)
                {
                    var bs = new BuildStar();
                    bs.Show(tr);
                    bs.MovoTo();
                }
                landItem.UpdateBuilding(PlayerModelLocator.Instance.mapId, updateBuilding.building);
            });

            GameUtils.DelayExcute(3f, () =>
            {
                GameUtils.DestoryObject(br.ViewRoot);
                br = null;
            });

            GameUtils.DelayExcute(2f, () =>
            {
                if (updateBuilding != null && updateBuilding.building.level == 5)
                {
                    // Reaching level 5 opens window 1204.
                    WindowManager.ToggleView(1204, null);
                }
                GuideShowTip();
                GuideManager.Singleton.CheckPlayOrBuildGuide();
                ActivityManager.Singleton.CheckFragmentInBuild();
            });
            // Checked immediately, not after the delays above.
            if(PlayerModelLocator.Instance.isLastBuild())
            {
                GuideManager.Singleton.OpenStageLock(true, 0f);
            }
            
        }

        /// <summary>
        /// The rank change handler is subscribed only while the build button is visible.
        /// </summary>
        public void SetBuild(bool isShow)
        {
            btnBuild.gameObject.SetActive(isShow);
            if (isShow)
            {
                NotificationManager.Instance.Subscribe("SCFriendRankChanged", SCFriendRankChanged);
            }
            else
            {
                NotificationManager.Instance.UnSubscribe("SCFriendRankChanged", SCFriendRankChanged);
            }
        }

        private void OnPlayHandler(object sender, EventArgs e)
        {
            // IsKaiKua routes the click to the guide manager instead of opening window 1201.
            if (GuideManager.Singleton.IsKaiKua)
            {
                GuideManager.Singleton.KaiGuaBuild();
            }
            else
            {
                WindowManager.ShowWindow(1201, null, null, 0);
            }            
        }

        /// <summary>
        /// Set by a rank change and cleared when the next map transition starts.
        /// </summary>
        private bool isRankUp;

        private void SCFriendRankChanged(MessageObject eb)
        {
            //show add score
            isRankUp = true;
            WindowManager.ToggleView(1905, eb.MsgValue);
        }

        private void OnPlayNextMap(MessageObject eb)
        {
            // A rank change delays the transition by 3.2 s, and otherwise it starts at once.
            float timeDelay = isRankUp ? 3.2f : 0;
            GameUtils.DelayExcute(timeDelay, () =>
            {
                isRankUp = false;
                // The message carries the next island's info.
                var nextIslandMMap = eb.MsgValue as SCIslandInfo;
                nextItem = new IsLandItem(nextBuilding.transform, new Vector3(0, -50), Vector3.one);
                nextItem.SetData(nextIslandMMap.island, -1, true);
                // lastItem shows an island that carries only an id, one past the next island's, so
                // next id 4 gives 5.
                lastItem = new IsLandItem(lastBuiding.transform, new Vector3(0, -50), Vector3.one);
                MIsland last = new MIsland();
                last.id = nextIslandMMap.island.id + 1;
                lastItem.SetData(last, -1, true);
                // Three animations start together: the current island disappears, the last one
                // moves right and the next one appears. Only the appear animation's completion
                // performs the swap.
                MoveManager.Singleton.PlayAnimation(this.building, "Build_DisAppear", false, null, WrapMode.Once, true);
                MoveManager.Singleton.PlayAnimation(lastBuiding, "Build_Right", false, null, WrapMode.Once, true);


                MoveManager.Singleton.PlayAnimation(this.nextBuilding, "Build_Appear", false, () =>
                {

                    // Destroys the old island view, resets the Building container and empties
                    // LastBuilding. The MoveToParent call comes before NextBuilding is cleared,
                    // since nextItem was created with nextBuilding as its container.
                    GameUtils.DestroryChildren(landItem.ViewRoot.transform);
                    UnityEngine.Object.Destroy(landItem.ViewRoot);
                    landItem = null; //clear
                    building.transform.localPosition = Vector3.zero;
                    building.transform.localScale = Vector3.one;
                    GameUtils.DestroryChildren(lastBuiding.transform);
                    GameUtils.MoveToParent(building.transform, nextItem.ViewRoot.transform);
                    landItem = this.nextItem;
                    GameUtils.DestroryChildren(this.nextBuilding.transform);
                    // The build button returns only after the new flag's animation ends.
                    landItem.PlayFlagAnimation(PlayerModelLocator.Instance.flag, () =>
                    {
                        SetBuild(true);
                        OnOpenTargetWindow(); //播放新标志飘落动画完成之后打开窗口
                    });
                }, WrapMode.Once, true);
            });

        }

        private void OnOpenTargetWindow()
        {
            // Window 1205 opens after 1 s, and at 11 s the island moves to the wheel with
            // buildComplete set.
            GameUtils.DelayExcute(1f, () =>
            {
                WindowManager.ShowWindow(1205, null, null, 0);
            });
            GameUtils.DelayExcute(11f, () =>
            {
                MyIsLandMoveWheel(true);
            });

        }

        private void OnChangeMapHandler(MessageObject eb)
        {
            GuideManager.Singleton.RemoveUnforceGuide();
            // The first template's unlockCoin is deducted from the gold shown at the top of the
            // home face.
            List<IslandTemplate> buildings = IsLandManager.Singleton.getBuildingList(PlayerModelLocator.Instance.mapId);
            int buildCost = 0;
            if (buildings[0] != null)
            {
                buildCost = buildings[0].unlockCoin;
				FaceHome faceHome = FaceUIManager.Instance.GetUIElement(1) as FaceHome;
				faceHome.faceTop.DeductionOnceGold(buildCost);
            }

            // After 3 s the build button is hidden and Build_Down plays. When it ends, window 1203
            // opens with the original message.
            GameUtils.DelayExcute(3f, delegate()
            {
                SetBuild(false);
                MoveManager.Singleton.PlayAnimation(this.building, "Build_Down", false, () =>
                {
                    WindowManager.ShowWindow(1203, eb.MsgValue, null, 0);
                }, WrapMode.Once, true);
            });
        }
        private void OnLandDrag(object sender, EventArgs e)
        {
            DragEvent ea = e as DragEvent;
            // Only a rightward drag of more than 0.1 in x switches to the wheel.
            if (ea.mDelta.x > 0.1)
            {
                MyIsLandMoveWheel();
            }
            else if (ea.mDelta.y > 0.1)
            {

            }
        }

        private void MyIsLandMoveWheel(bool buildComplete = false)
        {
            landDragSprite.gameObject.SetActive(false);
            // buildComplete is passed through to the wheel state.
            HomeState.HomeState.Run(HomeState.HomeState.HomeStateType.HOME_WHEEL, buildComplete);
        }

        private void GuideHideBuildBtn(int step = -1)
        {
            
            // Passing true includes inactive children, so hidden widgets are changed too.
            UIWidget[] widgets = btnBuild.GetComponentsInChildren<UIWidget>(true);
            // Step 1 shows the block background at depth 0 and disables every widget of the
            // button.
            if (step == 1)
            {
                this.guideBlockBg.gameObject.SetActive(true);
                this.guideBlockBg.depth = 0;
                foreach (var w in widgets)
                {
                    w.enabled = false;
                }
            }
            else if (step == 2)
            {
                this.guideBlockBg.gameObject.SetActive(true);
                // Step 2 puts the background at depth 100 and numbers the enabled widgets from 101
                // upward, so three widgets get 101, 102 and 103 and sit above it.
                int dep = 100;
                guideBlockBg.depth = dep;
                foreach (var w in widgets)
                {
                    dep++;
                    w.enabled = true;
                    w.depth = dep;
                }
				MoveManager.Singleton.PlayAnimation(this.btnBuild.gameObject, "Build_GuideShow", false, () => {
                    MoveManager.Singleton.StopAnimation(this.btnBuild.gameObject);
				}, WrapMode.Once, true);
					
			}
            else
            {
                // Any other step, including the default -1, hides the background.
                this.guideBlockBg.gameObject.SetActive(false);
                
            }
        }

        private void GuideShowTip()
        {
            // The tip appears at 1.25 scale only while the guide is unfinished and the wheel has
            // not been spun, and it hides itself after 2 s.
            if (!(GuideManager.Singleton.FinishGuide) && GuideModelLocator.Singleton.wheelRotateCount == 0)
            {
                this.guideTipSprite.gameObject.SetActive(true);
                this.guideTipSprite.MakePixelPerfect();
                this.guideTipSprite.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
                GameUtils.DelayExcute(2f, () =>
                {
                    this.guideTipSprite.gameObject.SetActive(false);
                });
            }

        }

        private void PlayShieldEffect(MessageObject eb = null){
            shieldEffect.Load("eff_010_gongji_hit_1");
            // The particles follow this window's x scale, which SceneHome sets to 0.5.
            particleScale.scale = ViewRoot.transform.localScale.x;
            particleScale.Make();
            shieldEffect.SetShaderRenderQueue(shieldEffect.ParnetRenderQueue + 1);
            shieldEffect.CustomDestroy(1f);
        }
    }
}
