/*
 * Runs the planet selection screen: a RoundList of island items that the player turns by dragging,
 * plus a working-miner panel and a piggy bank panel. The SCISLANDINFO notification fills the list,
 * jumps it to the current island, loads the piggy bank and slides the bottom bar in.
 * SCUpdateDigMineInfo refreshes the centered item, the miner panel and the bank count.
 * LocalCSPlanetChange records which island is centered, and OnMoveCompelete uses that id to decide
 * whether the miner panel gets data. MinerAnimItem switches between a working miner animation and
 * a rest sprite depending on whether the piggy bank is full.
 */
using System;
using System.Linq;
using Assets.Scripts.Core.Audio;
using static Assets.Scripts.Core.Audio.EffectAudioDefine;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.UI.Event;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Planet
{
    public class ScenePlanets : UIWindow
    {
        /// <summary>
        /// Compared against the current island id in LocalCSPlanetChange; when the current id is
        /// below it, the miner panel is hidden.
        /// </summary>
        private int OpenMinerLevel = 3;
        private RoundList planetRoundList;
        private WorkingMinerContent workingMinerContent;
        /// <summary>
        /// Id of the island last reported by "LocalCSPlanetChange"; it is 0 until the first such
        /// notification and is read by OnMoveCompelete.
        /// </summary>
        private int centerIslandId;
        private TweenPosition bottomTweenPosition;
        private PiggyBankContent piggyBankContent;

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            planetRoundList = FindChildComponent<RoundList>("PlanetRoundList");
            // The panel is hidden again on show, in InitTween and at both start and end of every
            // list move, so it only carries data set after a move completes or a dig mine update.
            workingMinerContent = new WorkingMinerContent(FindChild("WorkingMinerContent"));
            workingMinerContent.Hide();

            // ========== Init Events and Notices ========================
            bottomTweenPosition = FindChildComponent<TweenPosition>("BottomTween");
           
            // Each drag event turns the list by at most one step; see OnBgDrag for the threshold.
            AddMouseDragEvent(FindChild("Sprite_BgDrag"), OnBgDrag);
            AddChildMouseClickEvent("IconButton_Back", OnBack);
            AddChildMouseClickEvent("IconButton_StarBox", OnStarBox);
            // ================== Menu 菜单 ===========================

            piggyBankContent = new PiggyBankContent(FindChild("PiggyBankContent"));

            //拖拽切换星系
            UIMenuManager.Singleton.AddUI("btn_map_drag", new UIPointData(ViewRoot, (o, e) =>
            {
                // Fakes a drag with an x delta of 10, so the menu point behaves exactly like a
                // rightward drag and turns the list by +1.
                DragEvent dragEvent = new DragEvent();
                dragEvent.mDelta = new Vector2(10, 0);
                OnBgDrag(o, dragEvent);
            }));
            // 移民
            UIMenuManager.Singleton.AddVerfiy("verify_digminer", new VerifyData(ViewRoot, null,
                callback =>
                {
                    // Verification for the dig-miner guide step. If any island already has a dig
                    // mine (non-zero digMineId), the guide is completed at once. If infos is null,
                    // the method returns without completing the guide or calling back.
                    var infos = DigMineModelLocator.SingleTon.allDigMineInfo;
                    if (infos == null) { return; }

                    foreach (var info in infos)
                    {
                        if (info.digMineId != 0)
                        {
                            GuideManager.Singleton.CompleteGuide();
                            return;
                        }
                    }

                    //判断财富池，不能完成引导，直接消失
                    var digMineConfigTemplate = DigMineManager.Singleton.GetDigMineConfigTemplate();
                    // With no config, or too little in the piggy bank, the guide is completed
                    // instead of continuing; e.g. coinLimit 500 and piggyBank 300 completes it
                    // here.
                    if (digMineConfigTemplate == null || DigMineModelLocator.SingleTon.piggyBank < digMineConfigTemplate.coinLimit)
                    {
                        GuideManager.Singleton.CompleteGuide();
                        return;
                    }

                    // Only reached when no island has a dig mine and the bank has at least
                    // coinLimit.
                    if (callback != null) callback();
                })
            );
        }

        private void OnStarBox(object sender, EventArgs e)
        {
            WindowManager.ToggleView(WindowType.WINDOW_STARBOX);
        }

        protected override void OnDestroy()
        {
            // Each child view is cleared only if it was created, so destroying before init does
            // not touch null fields.
            base.OnDestroy();

            //destroy Item
            if (workingMinerContent != null)
            {
                workingMinerContent.Clear();
            }

            if (planetRoundList != null)
            {
                planetRoundList.Clear();
            }

            if (piggyBankContent != null)
            {
                piggyBankContent.Clear();
            }
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            // Each handler added here is removed with the same key and delegate in OnDetachEvent;
            // keep the two lists in step.
            NotificationManager.Instance.Subscribe("LocalCSPlanetChange", LocalCSPlanetChange);
            NotificationManager.Instance.Subscribe(NotificationType.SCISLANDINFO, SCISLANDINFO);
            NotificationManager.Instance.Subscribe(NotificationType.SCUpdateDigMineInfo, SCUpdateDigMineInfo);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("LocalCSPlanetChange", LocalCSPlanetChange);
            NotificationManager.Instance.UnSubscribe(NotificationType.SCISLANDINFO, SCISLANDINFO);
            NotificationManager.Instance.UnSubscribe(NotificationType.SCUpdateDigMineInfo, SCUpdateDigMineInfo);
        }

        protected override void OnShow()
        {
            base.OnShow();
            workingMinerContent.Hide();
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Parks the bottom bar at y = -320, the tween's start point, so the next InitTween
            // begins from the same offscreen position.
            bottomTweenPosition.enabled = false;
            bottomTweenPosition.position = new Vector3(0, -320);
        }

        /// <summary>
        /// Replays the bottom bar slide from y = -320 to y = 23.7 once, over 0.6 s after a 0.2 s
        /// delay; ResetToBeginning runs before the new from/to values are set.
        /// </summary>
        private void InitTween()
        {
            bottomTweenPosition.enabled = true;
            bottomTweenPosition.ResetToBeginning();
            bottomTweenPosition.from = new Vector3(0, -320);
            bottomTweenPosition.to = new Vector3(0, 23.7f);
            bottomTweenPosition.delay = 0.2f;
            bottomTweenPosition.duration = 0.6f;
            bottomTweenPosition.style = UITweener.Style.Once;
            bottomTweenPosition.PlayForward();

            workingMinerContent.Hide();
        }

        private void SCUpdateDigMineInfo(MessageObject eb)
        {
            if (eb == null) { return; }
            // The buy-miner window is closed for any non-null message, before the payload type is
            // checked.
            WindowManager.HideWindow(WindowType.WINDOW_BUYMINER);

            var msg = eb.MsgValue as SCUpdateDigMineInfo;
            if (msg != null)
            {
                var digMine = msg.updateDigMine;
                // The centered list item and the miner panel both take the updated dig mine; the
                // panel is keyed by its isLandId.
                planetRoundList.UpdateCenterItemData(digMine);

                // 更新挖矿图标
                workingMinerContent.SetMinerWorkingData(digMine.isLandId);

                //财富池更新
                piggyBankContent.UpDataCountNum();
            }
        }

        private void SCISLANDINFO(MessageObject eb)
        {
            if (eb == null) { return; }
            var obj = eb.MsgValue;
            var msg = obj as SCIslandInfo;
            var islandinfo = msg.island;
            // The list is built first, then the piggy bank, then the bottom bar tween plays.
            InitData(islandinfo);

            piggyBankContent.InitPigBankData(islandinfo);

            InitTween();
        }

        /// <summary>
        /// Builds the island list and jumps it to the player's current island.
        /// </summary>
        private void InitData(MIsland mIsland)
        {
            var mapInfos = IsLandManager.Singleton.GetAllIslandsData(mIsland);

            if (mapInfos != null && mapInfos.Count > 0)
            {
                // The RoundList needs one path point and one scale per item. Extra islands get a
                // slot at (750, 500, 0) with scale 0.6; e.g. 5 paths and 7 islands appends 2
                // entries.
                if (mapInfos.Count > planetRoundList.paths.Count())
                {
                    for (int i = planetRoundList.paths.Count(); i < mapInfos.Count; i++)
                    {
                        planetRoundList.paths.Add(new Vector3(750, 500,0));
                        planetRoundList.scales.Add(new Vector3(0.6f,0.6f,0.6f));
                    }
                }
                planetRoundList.SetDataProvider<MIsland, UIPlanetItem>(mapInfos);
                int startId = IsLandManager.Singleton.GetIslandConfigTemplate().startIslandId;
                int curId = mIsland.id;
                // Converts the island id into a list offset. Example: startIslandId 1 and current
                // id 4 gives -(4 - 1 - 1) = -2, while current id 2 gives 0.
                int index = -(curId - startId - 1);
                // The last argument is 0f here and 0.2f for drags.
                planetRoundList.Move(index, OnMoveStart, OnMoveCompelete, true, 0f);
            }
        }

        private void LocalCSPlanetChange(MessageObject eb)
        {
            if (eb == null) { return; }
            var obj = eb.MsgValue;
            // Convert.ToInt32 accepts any convertible payload, such as a boxed int or a numeric
            // string.
            centerIslandId = Convert.ToInt32(obj);
            int curId = IsLandManager.Singleton.CurrentIsland.id;
            // Example: with OpenMinerLevel 3 and current id 2, the panel is hidden whichever
            // island is centered.
            if (centerIslandId == curId || curId < OpenMinerLevel)
            {
                workingMinerContent.Hide();
            }
        }

        private void OnBack(object sender, EventArgs e)
        {
            // Hides this screen, shows the menu on the main face and switches the scene back to
            // home.
            Hide();
            FaceHome homeWindow = FaceUIManager.Instance.GetUIElement((int) FaceUIType.MAIN_FACE) as FaceHome;
            homeWindow.ShowMenu(true);
            SceneManager.Instance.CurrentScene = SceneType.Scene_HOME;
        }

        private void OnBgDrag(object sender, EventArgs e)
        {
            DragEvent dragEvent = e as DragEvent;
            // Deltas between -1 and 1 do not move the list, but the slide sound below still plays
            // for them.
            if (dragEvent.mDelta.x > 1)
            {
                planetRoundList.Move(1, OnMoveStart, OnMoveCompelete,true,0.2f);
            }
            else if (dragEvent.mDelta.x < -1)
            {
                planetRoundList.Move(-1, OnMoveStart, OnMoveCompelete,true,0.2f);
            }

            //播发星球岛屿移动滑动的声音
            AudioManager.Instance.PlayEffectSound(AudioEffectSoundType.island_01);
        }

        private void OnMoveStart()
        {
            workingMinerContent.Hide();
        }

        /// <summary>
        /// Hides the panel, then fills it only for a centered island whose id is lower than the
        /// current island's.
        /// </summary>
        private void OnMoveCompelete()
        {
            workingMinerContent.Hide();

            int curIslandId = IsLandManager.Singleton.CurrentIsland.id;
            //选中岛屿不为当前岛屿
            if (centerIslandId < curIslandId)
            {
                workingMinerContent.SetMinerWorkingData(centerIslandId);
            }
        }
    }

    /// <summary>
    /// View wrapper around an existing GameObject given as its root, plus an index.
    /// </summary>
    class MinerAnimItem : UIWindow
    {

        private UISpriteAnimation anim;
        private UISprite restSprite;
        private Animation playAnimation;
        private int index;

        public MinerAnimItem(GameObject go,int _index)
        {
            ViewRoot = go;
            index = _index;
        }
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            anim = FindChildComponent<UISpriteAnimation>("Sprit_Miner");
            restSprite = FindChildComponent<UISprite>("Sprite_Rest");
            playAnimation = FindChildComponent<Animation>("Coin");
        }

        /// <summary>
        /// With show false, everything is hidden and both animations halted. With show true, the
        /// piggy bank is compared to the capacity for the player's mapId.
        /// </summary>
        public void SetData(bool show)
        {
            if (show)
            {
                var piggybank = DigMineModelLocator.SingleTon.piggyBank;
                var mapId = PlayerModelLocator.Instance.mapId;
                var pigCapcity = DigMineManager.Singleton.GetPigBankCapcity(mapId);
                // Full means at or above capacity; e.g. capacity 1000 and piggyBank 1000 counts as
                // full.
                var isFull = piggybank >= pigCapcity;
                if (!isFull)
                {
                    ViewRoot.gameObject.SetActive(true);
                    restSprite.gameObject.SetActive(false);
                    anim.gameObject.SetActive(true);
                    // Restarts the miner sprite animation from its first frame each time, and the
                    // coin animation plays alongside it.
                    anim.ResetToBeginning();
                    anim.Play();
                    playAnimation.gameObject.SetActive(true);

                    if (playAnimation)
                    {
                        playAnimation.Play();
                    }
                }
                else
                {
                    // A full bank shows the rest sprite in place of the paused miner and stops the
                    // coin animation.
                    ViewRoot.gameObject.SetActive(true);
                    anim.Pause();
                    anim.gameObject.SetActive(false);
                    restSprite.gameObject.SetActive(true);
                    playAnimation.gameObject.SetActive(false);
                    if (playAnimation)
                    {
                        playAnimation.Stop();
                    }
                }
            }
            else
            {
                anim.Pause();
                ViewRoot.gameObject.SetActive(false);
                restSprite.gameObject.SetActive(false);
                playAnimation.gameObject.SetActive(false);
                if (playAnimation)
                {
                    playAnimation.Stop();
                }
            }
        }
    }


}
