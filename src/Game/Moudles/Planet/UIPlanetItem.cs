/*
 * Renders one slot in the scrolling planet list and picks its look by comparing the slot's island
 * id with the current island. The current island shows a live island item and accepts
 * double-clicks; built islands show a thumbnail; islands up to endIslandId show a locked
 * thumbnail; later ids show nothing. The base MoveItem calls OnData, OnPos and OnEffect; Pos 1 is
 * the centre slot, and slots at Pos 3 or higher are inactive. In the centre, a built island shows
 * its five miner slots through SetDigMineData, which can animate the newest miner when IsEffect is
 * set.
 */
using Assets.Scripts.Core.Audio;
using static Assets.Scripts.Core.Audio.EffectAudioDefine;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Moudles.Home.HomeState;
using Assets.Scripts.Game.Moudles.Shop;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Planet
{
    internal class UIPlanetItem : MoveItem
    {
        private Image texture_Main;
        private int currentIslandId;
        private UISprite sprite_Lock;
        /// <summary>
        /// Holds the five miner slots, built in order from children MinerAnimItem1 to
        /// MinerAnimItem5. Index i corresponds to miner number i + 1.
        /// </summary>
        private List<MinerAnimItem> animItems = new List<MinerAnimItem>();
        private Transform minerAnims;
        private Transform minerRest;
        private MapColorGrayControl colorGrayControl;
        private BoxCollider viewRootCollider;
        private IsLandItem currentIsLandItem;

        public UIPlanetItem()
        {
            Load("Planet/UIPlanetItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            texture_Main = FindChildComponent<Image>("Texture_Main");

            colorGrayControl = FindChildComponent<MapColorGrayControl>("Texture_Main");

            sprite_Lock = FindChildComponent<UISprite>("Sprite_Lock");

            minerAnims = FindChildComponent<Transform>("MinerAnims");

            minerRest = FindChildComponent<Transform>("MinerRest");

            for (int i = 1; i <= 5; i++)
            {
                MinerAnimItem item = new MinerAnimItem(FindChild("MinerAnimItem" + i), i);
                animItems.Add(item);
            }

            minerAnims.gameObject.SetActive(false);

            // The double-click only fires when viewRootCollider is enabled, which OnData does only
            // for the current island.
            UIView.AddMouseDoubleClickEvent(ViewRoot, OnCurrentIslandDoubleClick);
            viewRootCollider = ViewRoot.GetComponent<BoxCollider>();

            // Live view of the current island, filled with SetData in OnData. It is cleared
            // whenever the slot shows another island and again on destroy.
            currentIsLandItem = new IsLandItem(FindChild("CurrentIslandParent").transform, new Vector3(0, 0, 0), new Vector3(1, 1, 1));

            minerUIEffect = new UIEffect(FindChild("MinerUIEffect").transform);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (currentIsLandItem != null)
            {
                currentIsLandItem.Clear();
            }
        }

        /// <summary>
        /// Acts only when this slot holds the player's map and is centred. It then shows the
        /// main-face menu, switches to the home scene if needed and enters the HOME_BUILD state if
        /// not already in it.
        /// </summary>
        private void OnCurrentIslandDoubleClick(object sender, System.EventArgs e)
        {
            MIsland island = (MIsland)Data;
            int islandId = island.id;
            bool currentIsland = Message.ModelLocator.PlayerModelLocator.Instance.mapId == islandId;
            if (currentIsland && Pos == 1)
            {
                FaceHome faceHome = FaceUIManager.Instance.GetUIElement((int)FaceUIType.MAIN_FACE) as FaceHome;
                faceHome.ShowMenu(true);
                if (SceneManager.Instance.CurrentScene != (int)SceneType.Scene_HOME)
                {
                    SceneManager.Instance.CurrentScene = (int)SceneType.Scene_HOME;
                }
                if (HomeState.CurrentType != HomeState.HomeStateType.HOME_BUILD)
                {
                    HomeState.Run(HomeState.HomeStateType.HOME_BUILD);
                }
            }
        }

        private void PlayEffect(MIslandDigMine mIslandDigMine)
        {
            SetDigMineData(mIslandDigMine);
        }

        /// <summary>
        /// On the centred slot, a built island (id between 0 and the current id, exclusive) has its
        /// miner record passed to SetDigMineData, which plays the hire animation while IsEffect is
        /// set.
        /// </summary>
        protected override void OnEffect()
        {
            base.OnEffect();
            if (Data == null)
            {
                return;
            }
            IsActive = !(Pos >= 3);

            MIsland island = (MIsland)Data;
            int islandId = island.id;
            if (Pos == 1)
            {
                int currentIslandId = IsLandManager.Singleton.CurrentIsland.id;
                if (islandId > 0 && islandId < currentIslandId)
                {
                    MIslandDigMine mIslandDigMine = DigMineManager.Singleton.GetMIslandDigMineByIslandId(islandId);
                    PlayEffect(mIslandDigMine);
                }
            }
        }

        /// <summary>
        /// Every call starts with the collider disabled, so only the current-island branch can
        /// re-enable it.
        /// </summary>
        protected override void OnData()
        {
            base.OnData();

            if (Data == null)
            {
                return;
            }
            IsActive = !(Pos >= 3);

            MIsland island = (MIsland)Data;
            int islandId = island.id;

            IslandConfigTemplate tplConfig = IsLandManager.Singleton.GetIslandConfigTemplate();
            if (tplConfig == null)
            {
                return;
            }
            int endIslandId = tplConfig.endIslandId;
            currentIslandId = IsLandManager.Singleton.CurrentIsland.id;
            viewRootCollider.enabled = false;
            if (islandId != currentIslandId)
            {
                currentIsLandItem.Clear();
            }
            // For example, with current island 4 and endIslandId 10: id 4 shows the live island
            // item; id 2 shows its thumbnail with no lock; id 6 shows its thumbnail with the lock
            // sprite and gray control off; id 11 shows an empty texture.
            if (islandId == currentIslandId)
            {
                // 当前岛屿
                viewRootCollider.enabled = true;
                sprite_Lock.transform.gameObject.SetActive(false);
                // The static texture is cleared because the live island item draws this island
                // instead.
                texture_Main.Source = string.Empty;
                currentIsLandItem.SetData(island, -1);
                colorGrayControl.IsEnabled = true;
                return;
            }
            else if (islandId < currentIslandId)
            {
                // 已经建造好的岛屿
                sprite_Lock.transform.gameObject.SetActive(false);
                texture_Main.Source = ResourcePath.GetPlanetThumbsIamge(islandId.ToString());
                // The texture is sized from IsLandManager's thumbnail size, as width then height,
                // for this island.
                int[] thumbsSize = IsLandManager.Singleton.GetThumbsSize(islandId);
                texture_Main.Texture.width = thumbsSize[0];
                texture_Main.Texture.height = thumbsSize[1];
                colorGrayControl.IsEnabled = true;
            }
            else if (islandId > currentIslandId && islandId <= endIslandId)
            {
                // 未开启但合法的岛屿
                sprite_Lock.transform.gameObject.SetActive(true);
                texture_Main.Source = ResourcePath.GetPlanetThumbsIamge(islandId + string.Empty);
                int[] thumbsSize = IsLandManager.Singleton.GetThumbsSize(islandId);
                texture_Main.Texture.width = thumbsSize[0];
                texture_Main.Texture.height = thumbsSize[1];
                colorGrayControl.IsEnabled = false;
            }
            else if (islandId > endIslandId)
            {
                // 不合法的岛屿
                sprite_Lock.transform.gameObject.SetActive(false);
                // Ids past endIslandId leave colorGrayControl as the previous data set it.
                texture_Main.Source = string.Empty;
            }
        }

        /// <summary>
        /// Announces the centred island id through a local notification. It shows the miner slots
        /// only for a built island in the centre, and hides them in every other position.
        /// </summary>
        protected override void OnPos()
        {
            base.OnPos();
            if (Data == null)
            {
                return;
            }
            IsActive = !(Pos >= 3);

            MIsland island = (MIsland)Data;
            int islandId = island.id;
            if (Pos == 1)
            {
                NotificationManager.Instance.Notify("LocalCSPlanetChange", islandId);
                GameLogger.Log("中间位置岛屿id:" + islandId);
                int currentIslandId = IsLandManager.Singleton.CurrentIsland.id;
                if (islandId > 0 && islandId < currentIslandId)
                {
                    minerAnims.gameObject.SetActive(true);
                    MIslandDigMine mIslandDigMine = DigMineManager.Singleton.GetMIslandDigMineByIslandId(islandId);
                    SetDigMineData(mIslandDigMine);
                }
            }
            else
            {
                minerAnims.gameObject.SetActive(false);
            }
        }

        private UIEffect minerUIEffect;

        /// <summary>
        /// A null record or a miner id of 0 hides the miner row. Otherwise digMineId is used to
        /// index the five slots, so it must be between 1 and 5.
        /// </summary>
        public void SetDigMineData(MIslandDigMine mIslandDigMine)
        {
            if (mIslandDigMine == null || mIslandDigMine.digMineId == 0)
            {
                minerAnims.gameObject.SetActive(false);
                return;
            }

            // Effect path: slots below the newest miner are lit and the newest one stays dark. The
            // hire effect plays at the newest slot's position and is destroyed after 2.5 s. For
            // example, digMineId 3 lights slots 1 and 2, and slot 3 is lit 1.5 s later.
            if (IsEffect)
            {
                minerAnims.gameObject.SetActive(true);

                int lastMineId = mIslandDigMine.digMineId;

                for (int i = 0; i < 5; i++)
                {
                    int step = i + 1;
                    if (step < lastMineId)
                    {
                        animItems[i].SetData(true);
                    }
                    else
                    {
                        animItems[i].SetData(false);
                    }
                }

                minerUIEffect.Transform.localPosition = animItems[lastMineId - 1].LocalPostion;
                minerUIEffect.Load("eff_007_miner_buy");
                minerUIEffect.SetShaderRenderQueue(minerUIEffect.ParnetRenderQueue + 1, true);
                minerUIEffect.CustomDestroy(2.5f);

                // After 1.5 s this plays the miner sound, lights the newest slot, clears IsEffect
                // so later calls take the static path, and sends a star from that slot. One second
                // after that it asks ActivityManager to check for miner fragments.
                GameUtils.DelayExcute(1.5f, new DelayManager.Callback(() =>
                {
                    AudioManager.Instance.PlayEffectSound(AudioEffectSoundType.miner, false);
                    animItems[lastMineId - 1].SetData(true);
                    IsEffect = false;
                    BuildStar star = new BuildStar();
                    star.Show(animItems[lastMineId - 1].ViewRoot.transform);
                    star.MovoTo();

                    GameUtils.DelayExcute(1f, new DelayManager.Callback(() =>
                    {
                        ActivityManager.Singleton.CheckFragmentInMiner();
                    }));
                }));
            }
            else
            {
                // Static path: every slot up to and including digMineId is lit. For example,
                // digMineId 3 lights slots 1–3 and leaves 4 and 5 dark.
                minerAnims.gameObject.SetActive(true);
                int lastMineId = mIslandDigMine.digMineId;

                for (int i = 0; i < 5; i++)
                {
                    int step = i + 1;
                    if (step <= lastMineId)
                    {
                        animItems[i].SetData(true);
                    }
                    else
                    {
                        animItems[i].SetData(false);
                    }
                }
            }
        }
    }
}
