/*
 * Shows a prompt asking the player to watch a video ad. Confirming closes the prompt and starts
 * the video through PlatformManager; the exit button just closes it.
 */
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Widget;
using System;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Ad
{
    public class WindowAd : TweenWindow
    {

        ToggleButton buttonYes;

        public WindowAd()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            buttonYes = FindChildComponent<ToggleButton>("Btn_Submit");
            AddChildMouseClickEvent("IconButton_Exit", onClose);
            AddChildMouseClickEvent("Btn_Sure", onOk);
        }

        /// <summary>
        /// The window hides before the video is requested.
        /// </summary>
        void onOk(object sender, EventArgs e)
        {
            Hide();
            GameLogger.Log(" play vedio");
            PlatformManager.Instance.ShowVedio();
        }

        void onClose(object sender, EventArgs e)
        {
            Hide();
        }

    }
}
