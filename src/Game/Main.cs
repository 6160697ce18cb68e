/*
 * Serves as the Unity entry point. Awake fixes portrait orientation, Start passes this component
 * to GameWorld.Init, and Update, OnGUI and OnDestroy forward to GameWorld. Each forwarded call is
 * wrapped in try/catch, so an exception is logged with its stack trace instead of escaping the
 * Unity callback.
 */
using System;
using Assets.Scripts.Core.Load;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Moudles;
using Assets.Scripts.Game.State;
using Assets.Scripts.Game.UI;
using UnityEngine;
using Lang = Assets.Scripts.Game.UI.Lang;

namespace Assets.Scripts.Game
{
    public class Main : MonoBehaviour
    {
        #region variable

        /// <summary>
        /// 预览模式
        /// </summary>
        public bool IsPreview = true;

        #endregion

        #region unity main

        void Awake()
        {
            // Awake runs before Start, so the orientation is set before the game world
            // initialises.
            Screen.orientation = ScreenOrientation.Portrait;
        }

        // Use this for initialization
        void Start()
        {
            // Passing this makes the component the host for all GameWorld coroutines and the
            // source of MainObj.
            GameWorld.Instance.Init(this);
        }

        // Update is called once per frame
        void Update()
        {
            try
            {
                // An exception here skips the rest of that frame's manager updates, but the next
                // frame calls Update again.
                GameWorld.Instance.Update();
            }
            catch (Exception e)
            {
                Debug.LogError("app Update exception: " + e.Message + " " + e.StackTrace);
            }
        }

        void OnGUI()
        {
            try
            {
                GameWorld.Instance.OnGUI();
            }
            catch (Exception e)
            {
                Debug.LogError("app OnGUI exception: " + e.Message + " " + e.StackTrace);
            }
        }

        void OnDestroy()
        {
            try
            {
                // A failure partway through Destroy is logged, and the managers after the failing
                // one are left without their Destroy call.
                GameWorld.Instance.Destroy();
            }
            catch (Exception e)
            {
                Debug.LogError("app Destroy exception: " + e.Message + " " + e.StackTrace);
            }
        }

        void OnApplicationQuit()
        {
        }

        void OnApplicationPause(bool pause)
        {
        }

        #endregion
    }
}
