/*
 * Embeds a ConnectFaceBook panel under "TweenRoot" and passes this window's Hide to it as the
 * close action. An Action passed as Data is run once when the close icon is used.
 */
using System;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Friend
{
    public class WindowConnectFacebook : TweenWindow
    {
        private Action ShareAction;

        public WindowConnectFacebook()
        {
            
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            // Handing over Hide lets the panel's Facebook flow close this window, and that path
            // does not run ShareAction.
            ConnectFaceBook connectFaceBook = new ConnectFaceBook(Hide);
            connectFaceBook.Show(FindChild("TweenRoot").transform);
            connectFaceBook.LocalPostion = new Vector3(0, -45, 0);

            GameObject bottomRoot = FindChild("BottomRoot");
            if (bottomRoot != null)
            {
                bottomRoot.transform.localPosition = new Vector3(0, -20);
            }

            AddChildMouseClickEvent("IconButton_Close", OnClose);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Reset on each show, so an action from an earlier show cannot run.
            ShareAction = null;
            if (Data == null)
            {
                return;
            }

            ShareAction = (Action)Data;
        }

        private void OnClose(object sender, EventArgs e)
        {
            Hide();
            if (ShareAction != null)
            {
                ShareAction();
                // Cleared after it runs, so it runs at most once per show.
                ShareAction = null;
            }
        }
    }
}
