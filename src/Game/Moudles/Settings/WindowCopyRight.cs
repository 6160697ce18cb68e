/*
 * Builds an info panel showing the player's role id, the app version and two fixed text lines, and
 * wires the exit button to hide it. All label text is set once during component initialisation, so
 * later changes, such as a new role id, do not appear when the window is shown again.
 */
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Core.Manager;
using UnityEngine;
using Assets.Scripts.Game.UI;

namespace Assets.Scripts.Game.Moudles.Settings
{
    public class WindowCopyRight : TweenWindow
    {
        private UILabel uidLabel;
        private UILabel versionLabel;
        private UILabel addressLabel;
        private UILabel copyrightLabel;
        public WindowCopyRight() { }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            this.uidLabel = this.FindChildComponent<UILabel>("LabelUid");
            this.versionLabel = this.FindChildComponent<UILabel>("LabelVersion");
            this.addressLabel = this.FindChildComponent<UILabel>("LabelAddrress");
            this.copyrightLabel = this.FindChildComponent<UILabel>("LabelCopyRight");
            // The role id is read from the player model only here, at init time.
            this.uidLabel.text = "UID:" + PlayerModelLocator.Instance.roleId;
            // The localised "version" prefix from the setting module is joined directly to the
            // AppVersion string from the app settings.
            this.versionLabel.text = Lang.GetValue(MoudleName.setting, "version") + AppManager.Instance.AppSetting.AppVersion;
            this.addressLabel.text = "http://www.baidu.com";
            this.copyrightLabel.text = "京 ICP 证 09002463 号|Copyright © 1999-2014, CSDN.NET, All Rights Reserved";
            this.AddChildMouseClickEvent("IconButton_Exit", OnClose);
        }

        private void OnClose(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        protected override void OnShow()
        {
            base.OnShow();
        }
    }
}
