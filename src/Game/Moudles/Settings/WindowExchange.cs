/*
 * Lets the player type a gift code and send it to the server, or open the fan page link from the
 * remote version data. OnShow clears both the input's value and its label, so each opening starts
 * empty. One typed command is handled locally and turns logging on instead of being sent.
 */
using UnityEngine;

using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Config.App;

namespace Assets.Scripts.Game.Moudles.Settings
{
    public class WindowExchange : TweenWindow
    {
        private UIInput inputCode;
        public WindowExchange() { }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            this.inputCode = this.FindChildComponent<UIInput>("Input_RegAccount");

            this.AddChildMouseClickEvent("IconButton_Exit", OnClose);
            this.AddChildMouseClickEvent("SimpleButtonExchange", OnExchange);
            this.AddChildMouseClickEvent("SimpleButtonFollow", OnFollow);
        }

        private void OnFollow(object sender, System.EventArgs e)
        {
            string youtubeUrl = AppManager.Instance.RemoteVersion.AppVersion.fanUrl;
            Application.OpenURL(youtubeUrl);
        }

        private void OnExchange(object sender, System.EventArgs e)
        {
            GameLogger.Log("=======" + this.inputCode.text);
            // Contains, not equality, so the command matches anywhere in the text; the method
            // returns before any request is built, and the window stays open.
            if (this.inputCode.text.Contains("!client log 1"))
            {
                AppSetting.IsShowLog = true;
                AppManager.Instance.InitLog();
                return;
            }

            CSExchangeGiftCode excReq = new CSExchangeGiftCode();
            excReq.giftCode = this.inputCode.text;
            // The window hides right after sending, without waiting for a server reply.
            NetManager.SendMessage(excReq);
            this.Hide();
        }

        private void OnClose(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        protected override void OnShow()
        {
            base.OnShow();
            this.inputCode.label.text = string.Empty;
            this.inputCode.value = string.Empty;
        }
    }
}
