/*
 * Main settings panel: shows avatar, name, UID and VIP marker, four toggle rows for background
 * music, vibration, sound effects and push, and buttons that open other windows, the fan page, or
 * log out. Toggle rows are created once at init from SettingManager's current values and write
 * back through SettingChanged handlers; the two audio rows also update AudioManager. OnShow
 * refreshes name, VIP state and which of the logout or Facebook buttons is visible, since those
 * can change between openings.
 */
using Assets.Scripts.Core.Audio;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Widget;
using UnityEngine;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Moudles.Login;
using Assets.Scripts.Game.Net;
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Message;

namespace Assets.Scripts.Game.Moudles.Settings
{
    public class WindowSettings : TweenWindow
    {
        private UITable uitable;
        private UILabel uidSimpleLabel;
        private UILabel nameLabel;
        private List<string> settings;
        private SimpleButton logoutButton;
        private IconButton facebookButton;
        private UIPlayerImageItem charImageItem;
        private UIPlus uiplus;
        private UISprite vipSprite;

        public WindowSettings()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            this.uitable = this.FindChildComponent<UITable>("SettingItems");
            this.nameLabel = this.FindChildComponent<UILabel>("Label_Name");
            // The same "Label_Name" child supplies both the UILabel used for text and the UIPlus
            // used for its colour in OnShow.
            this.uiplus = this.FindChildComponent<UIPlus>("Label_Name");
            this.uidSimpleLabel = this.FindChildComponent<UILabel>("Label_Uid");
            charImageItem = new UIPlayerImageItem();
            charImageItem.SetParent(FindChild("HeadGroup").transform);
            charImageItem.Depth = 55;
            charImageItem.Size = 90;
            vipSprite = FindChildComponent<UISprite>("Sprite_Vip");

            AddChildMouseClickEvent("IconButton_Exit", OnClose);
            this.AddChildMouseClickEvent("SimpleButtonLove", OnLove);
            this.AddChildMouseClickEvent("SimpleButtonProblem", OnProblem);
            this.AddChildMouseClickEvent("SimpleButtonFeedBack", OnFeedBack);
            this.AddChildMouseClickEvent("SimpleButtonExchange", OnExchange);
            this.AddChildMouseClickEvent("FacebookButton", OnFacebook);
            this.AddChildMouseClickEvent("SimpleButtonExit", OnLogout);

            logoutButton = FindChildComponent<SimpleButton>("SimpleButtonExit");
            facebookButton = FindChildComponent<IconButton>("FacebookButton");

            this.uidSimpleLabel.text = "UID:" + PlayerModelLocator.Instance.roleId;

            // Rows are added to the table in this order, and each starts from the value stored in
            // SettingManager.
            UISystemSettingItem bgMusicItem = new UISystemSettingItem(this.uitable.transform, Lang.GetValue(MoudleName.setting, "bgmusic"), SettingManager.Singleton.OpenSound);
            UISystemSettingItem vibrationItem = new UISystemSettingItem(this.uitable.transform, Lang.GetValue(MoudleName.setting, "vibration"), SettingManager.Singleton.OpenVibration);
            UISystemSettingItem musiceffetItem = new UISystemSettingItem(this.uitable.transform, Lang.GetValue(MoudleName.setting, "musiceffect"), SettingManager.Singleton.OpenSoundEffect);
            UISystemSettingItem pushItem = new UISystemSettingItem(this.uitable.transform, Lang.GetValue(MoudleName.setting, "push"), SettingManager.Singleton.OpenPush);

            bgMusicItem.SettingChanged += OnSettingBgMusic;
            vibrationItem.SettingChanged += OnSettingVibration;
            musiceffetItem.SettingChanged += OnSettingMusiceffect;
            pushItem.SettingChanged += OnSettingPush;
            // Avatar data is set only at init; OnShow updates the name label, VIP sprite and name
            // colour but not the avatar.
            charImageItem.SetData(PlayerModelLocator.Instance.charIcon,string.Empty,PlayerModelLocator.Instance.vip,true);

            // Hidden at init; OnShow then sets its visibility from wasConnectedFB.
            facebookButton.gameObject.SetActive(false);
        }

        protected override void OnShow()
        {
            base.OnShow();
            bool vip = PlayerModelLocator.Instance.vip;
            nameLabel.text = RoleManager.Singleton.GetNameByLength(PlayerModelLocator.Instance.charName);
            vipSprite.gameObject.SetActive(vip);
            // Exactly one of the two buttons is visible: logout when the player was connected to
            // Facebook, the Facebook button otherwise.
            logoutButton.gameObject.SetActive(PlayerModelLocator.Instance.wasConnectedFB);
            facebookButton.gameObject.SetActive(!PlayerModelLocator.Instance.wasConnectedFB);
            // VIP players get the red label style on their name, others brown.
            if (PlayerModelLocator.Instance.vip)
            {
                uiplus.Color = CSS.Styles.LABEL_RED_STYLE;
            }
            else
            {
                uiplus.Color = CSS.Styles.LABEL_BROWN_STYLE;
            }
            
        }


        private void OnSettingBgMusic(UISystemSettingItem obj)
        {
            SettingManager.Singleton.OpenSound = obj.Setting;
            // The value just saved is passed straight to MuteBackgroundSound; the sound-effect
            // handler below follows the same pattern with MuteEffect.
            AudioManager.Instance.MuteBackgroundSound(SettingManager.Singleton.OpenSound);
        }

        private void OnSettingVibration(UISystemSettingItem obj)
        {
            SettingManager.Singleton.OpenVibration = obj.Setting;

        }

        private void OnSettingMusiceffect(UISystemSettingItem obj)
        {
            SettingManager.Singleton.OpenSoundEffect = obj.Setting;
            AudioManager.Instance.MuteEffect(SettingManager.Singleton.OpenSoundEffect);
        }


        private void OnSettingPush(UISystemSettingItem obj)
        {
            // Push goes through SetPushState rather than a property, the same call WindowSetPush
            // makes.
            SettingManager.Singleton.SetPushState(obj.Setting);
        }

        private void OnFacebook(object sender, System.EventArgs e)
        {
            // Uses ShowWindow, while the other navigation buttons below use ToggleView.
            WindowManager.ShowWindow(1202);
        }

        private void OnLove(object sender, System.EventArgs e)
        {
            string youtubeUrl = AppManager.Instance.RemoteVersion.AppVersion.fanUrl;
            Application.OpenURL(youtubeUrl);
        }

        private void OnExchange(object sender, System.EventArgs e)
        {
            WindowManager.ToggleView(1504);
        }

        private void OnFeedBack(object sender, System.EventArgs e)
        {
            WindowManager.ToggleView(1503);
        }

        private void OnProblem(object sender, System.EventArgs e)
        {
            WindowManager.ToggleView(1502);
        }

        private void OnLogout(object sender, System.EventArgs e)
        {
            // Local login data is cleared first, then come the server logout request, the platform
            // logout and finally LoginController.Logout(true).
            LoginController.Instance.LoginStoreType = 0;
            LoginController.Instance.FBUserId = string.Empty;
            LoginController.Instance.FBUserToken = string.Empty;

            string loginurl =  AppManager.Instance.GameServerSetting.selectServer.url + "/logout";
            NetManager.LoginOut(loginurl);
            PlatformManager.Instance.CurPlatform.LoginOut();
            LoginController.Instance.Logout(true);
        }

        private void OnClose(object sender, System.EventArgs e)
        {
            this.Hide();
        }
    }
}
