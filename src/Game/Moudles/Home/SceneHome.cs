/*
 * Builds the home screen from sub-scenes and decides which one opens first. OnInitComponents
 * creates the attack, steal, island, wheel, activity, float and background parts, parents them,
 * hides them, subscribes to three wheel replies and sends CSWheelInfo. The first reply to arrive
 * runs the matching HomeState and calls OnDetachEvent, which drops all three subscriptions so
 * later replies cannot switch state again. A scene entry registered with UIMenuManager runs the
 * build state instead, and the method also starts several global managers.
 */
using Assets.Scripts.Game.Template;
using UnityEngine;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.UI;
using System;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Moudles.Home.HomeState;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Core.Audio;
using Assets.Scripts.Core.World.RenderUI;

namespace Assets.Scripts.Game.Moudles.Home
{
    public class SceneHome : UIWindow
    {
        internal SceneTurnTable sceneTurnTable; //All the wheel game
        internal SceneMyIsLand sceneMyIsLand; // All the buildintg in the island
        internal SceneBgs sceneBgs;
        internal SceneAttack sceneAttack;
        internal SceneSteal sceneSteal;
        internal SceneActivity sceneActivity;
        internal SceneFloat sceneFloat;
        internal GameObject wheelBuildRoot;
        internal bool isSwitchAnimation;
        

        public SceneHome():base()
        {
        }

        protected override void OnInitComponents()
        {
            this.sceneAttack = new SceneAttack();
            this.sceneSteal = new SceneSteal();
            this.sceneMyIsLand = new SceneMyIsLand();
            this.sceneTurnTable = new SceneTurnTable();
            this.sceneBgs = new SceneBgs(FindChild("Bgs"));
            this.sceneActivity = new SceneActivity();
            this.sceneFloat = new SceneFloat();
            this.wheelBuildRoot = FindChild("WheelBuild");
            // Attack and steal hang under the window root, while the island, wheel, activity and
            // float parts share the WheelBuild container.
            this.sceneAttack.SetParent(ViewRoot.transform);
            this.sceneSteal.SetParent(ViewRoot.transform);
            this.sceneMyIsLand.SetParent(wheelBuildRoot.transform);
            // The island sits offset at half scale inside WheelBuild, and SceneMyIsLand reads this
            // 0.5 scale when sizing its shield particles.
            this.sceneMyIsLand.ViewRoot.transform.localPosition = new Vector3(270, -300);
            this.sceneMyIsLand.ViewRoot.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            this.sceneTurnTable.SetParent(wheelBuildRoot.transform);
            this.sceneActivity.SetParent(wheelBuildRoot.transform);
            this.sceneFloat.SetParent(wheelBuildRoot.transform);
            NotificationManager.Instance.Subscribe("SCWheelInfo", SCWheelInfo);
            NotificationManager.Instance.Subscribe("SCWheelResultAttack", SCWheelResultAttack);
            NotificationManager.Instance.Subscribe("SCWheelResultSteal", SCWheelResultSteal);
            this.sceneAttack.Hide();
            this.sceneSteal.Hide();
            this.sceneMyIsLand.Hide();
            this.sceneTurnTable.Hide();
            this.sceneActivity.Hide();
            this.sceneFloat.Hide();
            // Sent only after the three subscriptions and the Hide calls are in place, because its
            // reply triggers the state switch.
            NetManager.SendMessage(new CSWheelInfo());
            // Callback for scene 6: it runs the build state, drops the wheel subscriptions the
            // same way the reply handlers do, and hides the island's build button.
            SceneData sceneData = new SceneData(ViewRoot, () =>
            {
                HomeState.HomeState.Run(HomeState.HomeState.HomeStateType.HOME_BUILD);
                this.OnDetachEvent();
                this.sceneMyIsLand.SetBuild(false);
            });
            UIMenuManager.Singleton.AddScene(6, sceneData);

            //Init GuideManager
            GuideManager.Singleton.Start();
            OffLineBonusManager.singleTon.InitOfflineBonus();
            MessageManager.Instance.Init();
            EvaluationManager.Singleton.Init();
            NoticeManager.Singleton.Init();

        }

        protected override void OnShow()
        {
            base.OnShow();
        }

        /// <summary>
        /// Called directly by the reply handlers and the scene callback, not only when the window
        /// detaches.
        /// </summary>
        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCWheelInfo", SCWheelInfo);
            NotificationManager.Instance.UnSubscribe("SCWheelResultAttack", SCWheelResultAttack);
            NotificationManager.Instance.UnSubscribe("SCWheelResultSteal", SCWheelResultSteal);
        }

        private void SCWheelInfo(MessageObject eb)
        {
            // Marks the wheel info as received before switching to the wheel state.
            WheelModelLocator.Instance.alreadyRequestInfo = true;
            HomeState.HomeState.Run(HomeState.HomeState.HomeStateType.HOME_WHEEL);
            this.OnDetachEvent();
        }

        private void SCWheelResultAttack(MessageObject eb)
        {
            HomeState.HomeState.Run(HomeState.HomeState.HomeStateType.HOME_ATTACK);
            this.OnDetachEvent();
        }

        private void SCWheelResultSteal(MessageObject eb)
        {
            HomeState.HomeState.Run(HomeState.HomeState.HomeStateType.HOME_STEAL);
            this.OnDetachEvent();
        }

        /// <summary>
        /// These overrides are empty, so hiding or destroying this window runs no base logic.
        /// </summary>
        protected override void OnHide()
        {
        }

        protected override void OnDestroy()
        {
        }
    }
}
