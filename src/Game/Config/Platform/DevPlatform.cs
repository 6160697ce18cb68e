using System;
using System.Collections.Generic;
using System.Text;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Login;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.State;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using Facebook.Unity;
using UnityEngine;

namespace Assets.Scripts.Game.Config.Platform
{
    /// <summary>
    /// The development platform (PlatformConfig.SDKs.dev): no sales channel. It logs in against the
    /// server chosen in the settings with the typed account, the device id or a Facebook sign-in,
    /// and it has no billing: every payment answers unpaid through the same callbacks the store
    /// platforms use.
    /// </summary>
    public class DevPlatform : BasePlatform
    {
        /// <summary>
        /// Off by default, and nothing in the game or the player turns it on: only a test's own
        /// call may make Pay answer paid.
        /// </summary>
        public static bool PayAnswersPaid = false;

        public override void Init()
        {
            base.Init();
            Register("OnPurchaseError", OnPurchaseError);
            Register("OnPurchaseFinished", OnPurchaseFinished);
            Register("OnConsumeFinished", OnConsumeFinished);
        }

        /// <summary>
        /// Account (typed name) and quick (device id) logins GET the login URL at once; a Facebook
        /// login signs in through the Facebook SDK first.
        /// </summary>
        public override void LoginByType(int type)
        {
            base.LoginByType(type);
            if (type == LoginSDKType.Facebook)
            {
                FaceBookManager.Singleton.isFBinit(() =>
                {
                    FB.LogInWithReadPermissions(new List<string> { "public_profile", "email", "user_friends" }, result =>
                    {
                        if (!FB.IsLoggedIn)
                        {
                            BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.login, "facebookConnectFail"));
                            ShowLoginScreen();
                            return;
                        }
                        LoginController.Instance.FBUserId = AccessToken.CurrentAccessToken.UserId;
                        LoginController.Instance.FBUserToken = AccessToken.CurrentAccessToken.TokenString;
                        TokenString = AccessToken.CurrentAccessToken.TokenString;
                        StartLogin(type);
                    });
                });
                return;
            }
            if (string.IsNullOrEmpty(GetLoginAccount(type)))
            {
                // No account to sign in with (e.g. a remembered login at start): the login screen
                // asks for one.
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.login, "nullEmail"));
                ShowLoginScreen();
                return;
            }
            StartLogin(type);
        }

        /// <summary>
        /// A login that cannot go on (e.g. a remembered one at start) returns to the login screen,
        /// unless it is already showing.
        /// </summary>
        private void ShowLoginScreen()
        {
            GameState active = StateMachine.Instance.ActiveState;
            if (active == null || active.GetStateType() != GameStateType.GT_LOGIN)
            {
                StateMachine.Instance.SetActiveState(GameStateType.GT_LOGIN, active == null ? GameStateType.GT_NOTHING : active.GetStateType(), new LoginStateParam());
            }
        }

        private void StartLogin(int type)
        {
            if (!SceneManager.Instance.IsShowLoading)
            {
                SceneManager.Instance.ShowLoading(false, string.Empty, 0f, false, 0.5f, true);
            }
            SceneManager.Instance.UpdateLoadingTip(Lang.GetValue(MoudleName.preLoading, "connectServer"));
            SceneManager.Instance.UpdateLoadingProgress(0.7f, null, 0.3f);
            // As on the store platforms: still loading after 15 s means no answer, back to login.
            GameUtils.DelayExcute(15f, () =>
            {
                if (!SceneManager.Instance.IsShowLoading)
                {
                    return;
                }
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.login, "connectError"));
                StateMachine.Instance.SetActiveState(GameStateType.GT_LOGIN, GameStateType.GT_BOOT, new LoginStateParam());
            });
            string url = GetLoginUrl(type);
            GameLogger.Log("dev login " + url);
            NetManager.Login(url);
        }

        /// <summary>
        /// The account a login of this type signs in with: the typed name, the device id, or the
        /// Facebook user id.
        /// </summary>
        private string GetLoginAccount(int type)
        {
            if (type == LoginSDKType.Facebook)
            {
                return LoginController.Instance.FBUserId;
            }
            if (type == LoginSDKType.QuickLogin)
            {
                return AppManager.Instance.DeviceID;
            }
            return LoginController.Instance.m_NormalUserName;
        }

        /// <summary>
        /// Builds the login URL on the server selected in the settings: /fbLogin with the Facebook id
        /// and token, otherwise /quickLogin with the account as deviceudid, plus the app's f value,
        /// version, locale, time and sign when the remote version is known.
        /// </summary>
        public string GetLoginUrl(int type)
        {
            var query = new Dictionary<string, string>();
            string path;
            if (type == LoginSDKType.Facebook)
            {
                path = "/fbLogin?";
                query["fbid"] = LoginController.Instance.FBUserId;
                query["fbtoken"] = LoginController.Instance.FBUserToken;
                query["deviceudid"] = AppManager.Instance.DeviceID;
            }
            else
            {
                path = "/quickLogin?";
                query["deviceudid"] = GetLoginAccount(type);
            }
            query["deviceOSVersion"] = SystemInfo.operatingSystem;
            query["locale"] = AppManager.Instance.AppSetting.Language + string.Empty;
            if (AppManager.Instance.RemoteVersion != null)
            {
                string loginKey = AppManager.Instance.RemoteVersion.AppVersion.loginKey;
                string f = AppManager.Instance.RemoteVersion.AppVersion.appFvalue;
                long timeStampNow = TimeUtils.GetServerTimeStampNow;
                query["f"] = f;
                query["appversion"] = AppManager.Instance.RemoteVersion.AppVersion.appVersion;
                query["t"] = timeStampNow + string.Empty;
                query["sign"] = MD5.GetMd5String(loginKey + f + timeStampNow + loginKey);
            }

            var sb = new StringBuilder(AppManager.Instance.GameServerSetting.selectServer.url + path);
            bool first = true;
            foreach (var item in query)
            {
                if (!first)
                {
                    sb.Append("&");
                }
                sb.Append(item.Key).Append("=").Append(Uri.EscapeDataString(item.Value ?? string.Empty));
                first = false;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Signs in to Facebook and asks the server to bind that account to the current role.
        /// </summary>
        public override void BindFacebook()
        {
            base.BindFacebook();
            FaceBookManager.Singleton.isFBinit(() =>
            {
                FB.LogInWithReadPermissions(new List<string> { "public_profile", "email", "user_friends" }, result =>
                {
                    if (!FB.IsLoggedIn)
                    {
                        BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.login, "facebookConnectFail"));
                        return;
                    }
                    LoginController.Instance.FBUserId = AccessToken.CurrentAccessToken.UserId;
                    LoginController.Instance.FBUserToken = AccessToken.CurrentAccessToken.TokenString;
                    LoginController.Instance.LoginStoreType = LoginSDKType.Facebook;
                    TokenString = AccessToken.CurrentAccessToken.TokenString;

                    var bind = new CSEvmeRioToBindFB();
                    bind.fbToken = AccessToken.CurrentAccessToken.TokenString;
                    bind.fbid = AccessToken.CurrentAccessToken.UserId;
                    bind.deviceUUID = AppManager.Instance.DeviceID;
                    bind.characterName = PlayerModelLocator.Instance.charName;
                    if (AppManager.Instance.RemoteVersion != null)
                    {
                        bind.f = AppManager.Instance.RemoteVersion.AppVersion.appFvalue;
                    }
                    NetManager.SendMessage(bind);
                });
            });
        }

        public override void LoginOut()
        {
            base.LoginOut();
            if (FB.IsInitialized && FB.IsLoggedIn)
            {
                FB.LogOut();
            }
            TokenString = string.Empty;
        }

        /// <summary>
        /// There is no store here: the payment answers at once through the platform callbacks,
        /// unpaid (OnPurchaseError) unless a test has set PayAnswersPaid.
        /// </summary>
        public override void Pay(string productId, string orderId)
        {
            base.Pay(productId, orderId);
            if (PayAnswersPaid)
            {
                string productData = "{\"orderId\":\"" + orderId + "\",\"productId\":\"" + productId + "\"}";
                InvokeCallback("OnPurchaseFinished", orderId + "|" + productData + "|" + string.Empty);
            }
            else
            {
                InvokeCallback("OnPurchaseError", "no billing on the development platform: order " + orderId + " not paid");
            }
        }

        /// <summary>
        /// The server has verified the purchase: it is consumed at once.
        /// </summary>
        public override void CheckRecharge(string productId)
        {
            base.CheckRecharge(productId);
            InvokeCallback("OnConsumeFinished", productId);
        }

        private void OnPurchaseError(string obj)
        {
            GameLogger.Log("====OnPurchaseError====" + obj);
            BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.common, "recharFail"));
        }

        /// <summary>
        /// "orderId|productData|signature", as the store platforms report it: sent to the server to
        /// check.
        /// </summary>
        private void OnPurchaseFinished(string obj)
        {
            GameLogger.Log("====OnPurchaseFinished====" + obj);
            string[] purchaseData = obj.Split('|');
            var message = new CSGoogleChargeCheck();
            message.orderId = purchaseData[0];
            message.productData = purchaseData[1];
            message.dataSignature = purchaseData[2];
            NetManager.SendMessage(message);
        }

        private void OnConsumeFinished(string obj)
        {
            GameLogger.Log("====OnConsumeFinished====" + obj);
            MallManager.Singleton.ConsumeFinish();
        }
    }
}
