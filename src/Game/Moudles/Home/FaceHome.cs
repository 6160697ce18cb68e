/*
 * Builds the home screen from a menu, a top bar and a bottom bar, and starts several managers once
 * when components are set up. The menu is visible only after GuideManager reports the guide
 * finished. This is checked on every show and again on each "Guide_Finish" notification, and the
 * subscription is removed in OnDestroy.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Utils;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Home
{
    public class FaceHome : UIWindow
    {
        internal FaceMenu faceMenu;
        internal FaceTop faceTop;
        FaceBottom faceButtom;
       
        protected override void OnInitComponents()
        {
            faceMenu = new FaceMenu();
            // FaceMenu is shown inside the "LeftMoveContainer" child. The top and bottom bars
            // instead wrap the existing "Top" and "Bottom" children.
            faceMenu.Show(FindChild("LeftMoveContainer").transform);
            faceTop = new FaceTop(FindChild("Top"));
            faceButtom = new FaceBottom(FindChild("Bottom"));
            GuideManager.Singleton.Init();
            RestoreManager.Instance.Init();
            MallManager.Singleton.Init();
            MonthCardManager.singleTon.InitMonthCardInfo();
            ActivityManager.Singleton.Init();
            NotificationManager.Instance.Subscribe("Guide_Finish", CheckGuideFinish);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // This runs before the bars are shown, so the menu is already hidden while the guide
            // is still running.
            CheckGuideFinish(null);
            faceTop.Show();
            faceButtom.Show();
        }

        void CheckGuideFinish(MessageObject eb = null)
        {
            if (GuideManager.Singleton.FinishGuide)
            {                    
                faceMenu.Show();
            }
            else
            {
                faceMenu.IsActive = false;
            }
        }
        
        /// <summary>
        /// Requests are ignored until the guide is finished, so callers cannot reveal the menu
        /// early.
        /// </summary>
        public void ShowMenu(bool isShow)
        {
            if (GuideManager.Singleton.FinishGuide)
                faceMenu.IsActive = isShow;
        }

        protected override void OnHide()
        {
            base.OnHide();
            // The sub-windows are hidden with the home window because they are not hidden by
            // base.OnHide.
            faceMenu.Hide();
            faceTop.Hide();
            faceButtom.Hide();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            NotificationManager.Instance.UnSubscribe("Guide_Finish", CheckGuideFinish);
        }
    }
}
