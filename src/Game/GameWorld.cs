/*
 * Runs the game's managers from one shared instance that the Main MonoBehaviour drives. Init
 * stores Main, initialises the managers in a fixed order, creates the views and state machine and
 * enters the boot state. Update ticks the managers each frame and handles Escape. OnGUI ticks
 * layers and windows. Destroy tears down. Coroutines are forwarded to Main, so they need Init to
 * have run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Core.Audio;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Load;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Moudles;
using Assets.Scripts.Game.State;
using Assets.Scripts.Game.UI;
using UnityEngine;

namespace Assets.Scripts.Game
{
    public class GameWorld
    {
        #region variable

        private List<Action> frameActionList = new List<Action>();

        #endregion

        #region property

        /// <summary>
        /// All callers share the one object held by SingletonProvider.
        /// </summary>
        public static GameWorld Instance
        {
            get { return SingletonProvider<GameWorld>.Instance; }
        }

        /// <summary>
        /// Both properties are set only in Init and are null until then.
        /// </summary>
        public GameObject MainObj { get; private set; }

        public Main Main { get; private set; }

        #endregion

        #region public

        /// <summary>
        /// The managers start first, then ViewFactory.Create, then the state machine's Init before
        /// StateMachineFactory.Create. SetActiveState comes last and moves from GT_NOTHING to
        /// GT_BOOT.
        /// </summary>
        public void Init(Main main)
        {
            Main = main;
            MainObj = main.gameObject;

            AppManager.Instance.Init();
            PlatformManager.Instance.Init();
            ResourceManager.Instance.Init();
            NotificationManager.Instance.Init();
            TimerManager.Instance.Init();
            AudioManager.Instance.Init();
            LayerManager.Instance.Init();
            WindowManager.Instance.Init();
            SceneManager.Instance.Init();

            ViewFactory.Create();

            StateMachine.Instance.Init();

            StateMachineFactory.Create();

            StateMachine.Instance.SetActiveState(GameStateType.GT_BOOT, GameStateType.GT_NOTHING,
                new BootStateParam());
        }

        /// <summary>
        /// Loading, notifications, timers and delays tick before the state machine, then the scene
        /// and top managers follow in this fixed order each frame.
        /// </summary>
        public void Update()
        {
            ResourceManager.Instance.Update();
            NotificationManager.Instance.Update();
            TimerManager.Instance.Update();
            DelayManager.Instance.Update();

            StateMachine.Instance.Update();
            SceneManager.Instance.Update();
            // 顶部界面
            TopManager.Instance.Update();

            // The check fires on key release, so each release opens a new confirmation alert.
            // OnExitCallBack quits only when the user confirms.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                TipManager.Instance.GameAlert(-1, Lang.GetValue(MoudleName.preLoading, "quitGame"), true, OnExitCallBack,
                    Lang.GetValue(MoudleName.preLoading, "ok"), Lang.GetValue(MoudleName.preLoading, "cancel"),
                    Lang.GetValue(MoudleName.preLoading, "quitGameTitle"), true);
            }
        }

        /// <summary>
        /// Each listed manager is torn down. The null check on Main keeps Destroy from throwing
        /// when it runs without a prior Init.
        /// </summary>
        public void Destroy()
        {
            ResourceManager.Instance.Destroy();
            NotificationManager.Instance.Destroy();
            TimerManager.Instance.Destroy();
            AudioManager.Instance.Destroy();
            LayerManager.Instance.Destroy();
            SceneManager.Instance.Destroy();
            StateMachine.Instance.Destroy();

            if (Main != null)
            {
                Main.StopAllCoroutines();
            }
        }

        /// <summary>
        /// Unity may call OnGUI several times per frame, so the layer and window managers can
        /// update more than once per frame.
        /// </summary>
        public void OnGUI()
        {
            LayerManager.Instance.Update();
            WindowManager.Instance.Update();
        }

        /// <summary>
        /// A false result, from cancel, just closes the alert and leaves the game running.
        /// </summary>
        private void OnExitCallBack(bool ok)
        {
            if (ok)
                Application.Quit();
        }

        #endregion

        public GameWorld()
        {
        }

        /// <summary>
        /// 获取一个状态
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public GameState GetState(GameStateType type)
        {
            return StateMachine.Instance.GetState(type);
        }

        public void AddFrameAction(Action action)
        {
        }

        public void RemoveFrameAction(Action action)
        {
        }

        /// <summary>
        /// Coroutines run on the Main MonoBehaviour. Calling this before Init throws
        /// NullReferenceException because Main is still null.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Main.StartCoroutine(routine);
        }

        /// <summary>
        /// The routine must be the same IEnumerator that was passed to StartCoroutine.
        /// </summary>
        public void StopCoroutine(IEnumerator routine)
        {
            Main.StopCoroutine(routine);
        }
    }
}
