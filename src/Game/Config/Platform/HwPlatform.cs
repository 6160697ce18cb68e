/*
 * Connects the game to Facebook login, device quick login, a user-name login and native in-app
 * billing. LoginByType builds a signed query, GetUrl turns it into a server URL and
 * NetManager.Login sends it, while a delayed check returns to the login state if loading is still
 * shown after the wait. CheckSelfInfo fetches Facebook friend lists and the player's own profile,
 * and SubmitRoleInfo and BindFacebook send their server messages only after that profile arrives.
 * Billing calls go out through CallStatic on the platform SDK object, and results come back by
 * name to the handlers Init registers.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.Utils.Text;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Login;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.State;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using Facebook.Unity;
using UnityEngine;

namespace Assets.Scripts.Game.Config.Platform
{
    /// <summary>
    /// Every override here calls its BasePlatform method first and then adds its own Facebook or
    /// billing work.
    /// </summary>
    public class HwPlatform : BasePlatform
    {
        /// <summary>
        /// Passed as the single argument to the native StartInAppBilling call in SubmitRoleInfo.
        /// </summary>
        private static string publickey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

        public override void Init()
        {
            base.Init();
            // Each name is mapped to its handler, so a result that arrives under that name runs
            // the matching method below; Pay and CheckRecharge learn their outcome only through
            // these handlers.
            Register("OnPurchaseError", OnPurchaseError);
            Register("OnConsumeError", OnConsumeError);
            Register("OnConsumeFinished", OnConsumeFinished);
            Register("OnPurchaseFinished", OnPurchaseFinished);
            Register("OnQueryInventoryFinished", OnQueryInventoryFinished);

        }

        public override void StartReport()
        {
            base.StartReport();
            PlatformManager.Instance.StartReport();
            
        }
        public override void LoginByType(int type)
        {
            base.LoginByType(type);
            // Only used inside the login lambdas below; each flow assigns it from GetUrl right
            // before passing it to NetManager.Login.
            string loginUrl = string.Empty;
            if (type == LoginSDKType.Facebook)
            {
                // Shared final step for both Facebook paths: it takes a user id and access token,
                // shows loading, arms a timeout, stores the pair on LoginController and sends the
                // signed fbLogin request.
                Action<string, string> FaceBookLogin = (fbUserId, fbAccessToken) =>
                {

                    if (!SceneManager.Instance.IsShowLoading)
                    {
                        SceneManager.Instance.ShowLoading(false, string.Empty, 0f, false, 0.5f, true);
                    }

                    SceneManager.Instance.UpdateLoadingTip(Lang.GetValue(MoudleName.preLoading, @"connectServer"));
                    SceneManager.Instance.UpdateLoadingProgress(0.8f, null, 0.3f);
                    // If the loading screen is still up 12 seconds later, the login counts as
                    // failed: a connectError bubble shows and the state machine goes from GT_BOOT
                    // back to GT_LOGIN. If loading was closed by then, the check does nothing.
                    GameUtils.DelayExcute(12f, () =>
                    {
                        GameLogger.Log("isShowLoading" + SceneManager.Instance.IsShowLoading);
                        if (!SceneManager.Instance.IsShowLoading)
                        {
                            return;
                        }

                        BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.login, @"connectError"));
                        StateMachine.Instance.SetActiveState(GameStateType.GT_LOGIN, GameStateType.GT_BOOT, new LoginStateParam());

                    });
                    GameLogger.Log("faceBookLogin");
                    // Stored before the request is built because the fbid and fbtoken entries are
                    // read back from LoginController.
                    LoginController.Instance.FBUserId = fbUserId;
                    LoginController.Instance.FBUserToken = fbAccessToken;

                    var dicList = new Dictionary<string, string>();
                    //mapping facebook
                    dicList["f"] = AppManager.Instance.RemoteVersion.AppVersion.appFvalue;
                    dicList["fbid"] = LoginController.Instance.FBUserId;
                    dicList["fbtoken"] = LoginController.Instance.FBUserToken;
                    dicList["deviceOSVersion"] = WWW.EscapeURL(SystemInfo.operatingSystem) + string.Empty;
                    dicList["appversion"] = AppManager.Instance.RemoteVersion.AppVersion.appVersion;

                    dicList["deviceudid"] = AppManager.Instance.DeviceID;
                    dicList["locale"] = AppManager.Instance.AppSetting.Language + string.Empty;
                    dicList["deviceType"] = AppManager.Instance.DeviceType + string.Empty;
                    dicList["deviceModel"] = WWW.EscapeURL(AppManager.Instance.DeviceModel);

                    long timeStampNow = TimeUtils.GetServerTimeStampNow;
                    // sign is the MD5 of loginKey, appFvalue, the timestamp and loginKey again,
                    // joined as strings; with loginKey "k", appFvalue "7" and time 1000 the hashed
                    // text is "k71000k". The t entry carries the same timestamp that went into the
                    // hash.
                    string encryptStr = MD5.GetMd5String(AppManager.Instance.RemoteVersion.AppVersion.loginKey + AppManager.Instance.RemoteVersion.AppVersion.appFvalue + timeStampNow + AppManager.Instance.RemoteVersion.AppVersion.loginKey);
                    dicList["t"] = timeStampNow + string.Empty;
                    dicList["sign"] = encryptStr;
                    GameLogger.Log(encryptStr);
                    loginUrl = GetUrl(LoginSDKType.Facebook, dicList);

                    NetManager.Login(loginUrl);

                };
                // A saved id and token from an earlier login skip the permission prompt: once the
                // SDK is ready, the stored pair goes straight to FaceBookLogin. The return stops
                // the prompt path below from also running.
                if (!string.IsNullOrEmpty(LoginController.Instance.FBUserId) && !string.IsNullOrEmpty(LoginController.Instance.FBUserToken))
                {
                    FaceBookManager.Singleton.isFBinit(() =>
                    {
                        FaceBookLogin(LoginController.Instance.FBUserId, LoginController.Instance.FBUserToken);
                        return;
                    }
                    );
                    return;
                }

                // Result of the permission prompt. Only a logged-in SDK state continues, using the
                // user id and token string of the current access token; any other outcome shows
                // facebookConnectFail and stops.
                FacebookDelegate<ILoginResult> FaceBookResult = (ILoginResult result) =>
                {
                    GameLogger.Log("result" + result);
                    if (FB.IsLoggedIn)
                    {
                        GameLogger.Log("login reuslt " + result);
                        GameLogger.Log("AccessToken.CurrentAccessToken.UserId " + AccessToken.CurrentAccessToken.UserId);
                        FaceBookLogin(AccessToken.CurrentAccessToken.UserId, AccessToken.CurrentAccessToken.TokenString);
                    }
                    else
                    {
                        BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.login, "facebookConnectFail"));
                    }
                };

                Action facebookSubmit = () =>
                {
                    // Asks for public_profile, email and user_friends; the friends endpoints
                    // queried later in CheckSelfInfo are read under this login.
                    List<string> permissions = new List<string>();
                    permissions.Add("public_profile");
                    permissions.Add("email");
                    permissions.Add("user_friends");
                    FB.LogInWithReadPermissions(permissions, FaceBookResult);
                };

                // The prompt opens only through isFBinit, which takes the action to run once the
                // SDK is ready.
                FaceBookManager.Singleton.isFBinit(facebookSubmit);

            }
            else if (type == LoginSDKType.QuickLogin)
            {
                Action quickLogin = () =>
                {
                    if (!SceneManager.Instance.IsShowLoading)
                    {
                        SceneManager.Instance.ShowLoading(false, string.Empty, 0f, false, 0.5f, true);
                    }
                    SceneManager.Instance.UpdateLoadingTip(Lang.GetValue(MoudleName.preLoading, "connectServer"));
                    SceneManager.Instance.UpdateLoadingProgress(0.8f, null, 0.3f);
                    // Same timeout rule as the Facebook path, but after 15 seconds.
                    GameUtils.DelayExcute(15f, () =>
                    {
                        GameLogger.Log("isShowLoading" + SceneManager.Instance.IsShowLoading);
                        if (!SceneManager.Instance.IsShowLoading)
                        {
                            return;
                        }

                        BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.login, "connectError"));
                        StateMachine.Instance.SetActiveState(GameStateType.GT_LOGIN, GameStateType.GT_BOOT, new LoginStateParam());

                    });

                    // A device id of five characters or fewer is refused: the player is told to
                    // use Facebook login and sent back to GT_LOGIN. The 15 second timer above is
                    // already armed at this point.
                    if (AppManager.Instance.DeviceID.Length <= 5)
                    {
                        BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.common, @"loginInFacebook"));
                        StateMachine.Instance.SetActiveState(GameStateType.GT_LOGIN, GameStateType.GT_BOOT, new LoginStateParam());
                        return;
                    }
                    GameLogger.Log("QuickLogin Login");
                    // Same fields as the Facebook request minus fbid and fbtoken, sent to the
                    // quickLogin endpoint.
                    var dicList = new Dictionary<string, string>();
                    dicList["deviceudid"] = AppManager.Instance.DeviceID;
                    dicList["f"] = AppManager.Instance.RemoteVersion.AppVersion.appFvalue;
                    dicList["deviceOSVersion"] = WWW.EscapeURL(SystemInfo.operatingSystem) + string.Empty;
                    dicList["appversion"] = AppManager.Instance.RemoteVersion.AppVersion.appVersion;
                    dicList["locale"] = AppManager.Instance.AppSetting.Language + string.Empty;
                    dicList["deviceType"] = AppManager.Instance.DeviceType + string.Empty;
                    dicList["deviceModel"] = WWW.EscapeURL(AppManager.Instance.DeviceModel);
                    long timeStampNow = TimeUtils.GetServerTimeStampNow;
                    string encryptStr = MD5.GetMd5String(AppManager.Instance.RemoteVersion.AppVersion.loginKey + AppManager.Instance.RemoteVersion.AppVersion.appFvalue + timeStampNow + AppManager.Instance.RemoteVersion.AppVersion.loginKey);
                    dicList["t"] = timeStampNow + string.Empty;
                    dicList["sign"] = encryptStr;
                    loginUrl = GetUrl(LoginSDKType.QuickLogin, dicList);
                    NetManager.Login(loginUrl);

                };

                // Quick login runs only when remote version data exists and its AppVersion enables
                // it. Otherwise the player is only pointed to Facebook login, with no state
                // change. The null check keeps AppVersion from being read on a missing
                // RemoteVersion.
                bool isQuickLogin = AppManager.Instance.RemoteVersion != null && AppManager.Instance.RemoteVersion.AppVersion.IsQuickLogin;
                if (isQuickLogin)
                {
                    quickLogin();
                }
                else
                {
                    BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.common, @"loginInFacebook"));
                }

            }
            else
            {
                GameLogger.Log("m_NormalUserName:" + LoginController.Instance.m_NormalUserName);
                // Any other type logs in with m_NormalUserName sent as deviceudid to the
                // quickLogin endpoint. Unlike the other paths, it neither opens the loading screen
                // nor arms a timeout, and it leaves out deviceType and deviceModel.
                Action normaLogin = () =>
                {
                    SceneManager.Instance.UpdateLoadingProgress(0.7f, null, 0.3f);
                    GameLogger.Log("QuickLogin Login");
                    var dicList = new Dictionary<string, string>();
                    dicList["deviceudid"] = LoginController.Instance.m_NormalUserName;
                    dicList["f"] = AppManager.Instance.RemoteVersion.AppVersion.appFvalue;
                    dicList["deviceOSVersion"] = WWW.EscapeURL(SystemInfo.operatingSystem) + string.Empty;
                    dicList["appversion"] = AppManager.Instance.RemoteVersion.AppVersion.appVersion;
                    dicList["locale"] = AppManager.Instance.AppSetting.Language + string.Empty;
                    long timeStampNow = TimeUtils.GetServerTimeStampNow;
                    string encryptStr = MD5.GetMd5String(AppManager.Instance.RemoteVersion.AppVersion.loginKey + AppManager.Instance.RemoteVersion.AppVersion.appFvalue + timeStampNow + AppManager.Instance.RemoteVersion.AppVersion.loginKey);
                    dicList["t"] = timeStampNow + string.Empty;
                    dicList["sign"] = encryptStr;
                    loginUrl = GetUrl(LoginSDKType.QuickLogin, dicList);
                    NetManager.Login(loginUrl);
                };
                normaLogin();
            }
        }

        /// <summary>
        /// Facebook goes to /fbLogin and every other type to /quickLogin on the selected server.
        /// Pairs are joined as key=value with &amp; between them, in the dictionary's enumeration
        /// order, with no escaping here; callers escape values such as deviceOSVersion and
        /// deviceModel themselves. Example: {f=7, t=1000} gives url + "/quickLogin?f=7&amp;t=1000".
        /// </summary>
        private string GetUrl(int type, Dictionary<string, string> dicList)
        {
            string loginUrl = string.Empty;
            if (type == LoginSDKType.Facebook)
            {
                loginUrl = AppManager.Instance.GameServerSetting.selectServer.url + "/fbLogin?";

            }
            else
            {
                loginUrl = AppManager.Instance.GameServerSetting.selectServer.url + "/quickLogin?";

            }
            var sb = new System.Text.StringBuilder();
            // Counts the pairs already written, so the & separator goes before every pair except
            // the first.
            int loop = 0;
            foreach (var item in dicList)
            {
                if (loop > 0)
                {
                    sb.Append("&");
                }
                sb.AppendFormat("{0}={1}", item.Key, item.Value);

                loop++;
            }

            loginUrl = loginUrl + sb;

            return loginUrl;

        }

        public override void SubmitRoleInfo()
        {
            base.SubmitRoleInfo();
            // Only a Facebook login loads the head image and refreshes self info; billing below
            // starts for every login type.
            if (loginType == LoginSDKType.Facebook)
            {
                var cbInstance = FriendManager.Singleton;
                string faceBookId = LoginController.Instance.FBUserId;
                Action<bool, Texture, string> facebookHead = (succ, text, resultId) =>
                {
                    // Ignores succ, text and resultId and always raises charIcon by one through
                    // SetValue.
                    PlayerModelLocator.Instance.SetValue("charIcon", PlayerModelLocator.Instance.charIcon + 1);
                };
                cbInstance.LoadFaceBookHeadImgByID(faceBookId, facebookHead);
                Action facebookCb = () =>
                {
                    // Runs after CheckSelfInfo has filled selfInfoData, so the Facebook name is
                    // there. When isCreateRoleName is set, it sends that name with a photoId from
                    // Random.Range(1, 25), which for ints gives 1 to 24.
                    if (PlayerModelLocator.Instance.isCreateRoleName)
                    {
                        var updateChars = new CSUpdateCharacter();
                        updateChars.characterName = PlayerModelLocator.Instance.selfInfoData.name;
                        updateChars.photoId = UnityEngine.Random.Range(1, 25);
                        NetManager.SendMessage(updateChars);
                    }
                };
                Action callBack = facebookCb;
                CheckSelfInfo(callBack);
            }

            // Billing starts here with publickey, and QuitGame stops it.
            PlatformManager.Instance.PlatformSdkResponse.CallStatic("StartInAppBilling",new object[] { publickey });
        }
        public override void BindFacebook()
        {
            base.BindFacebook();
            // On a successful login the id, token and LoginStoreType Facebook are stored.
            // CheckSelfInfo then loads the profile before the bind message goes out, because
            // characterName is read from selfInfoData. A failed login shows a fixed English
            // bubble.
            FacebookDelegate<ILoginResult> OnBindFaceBookResult = result =>
            {
                if (FB.IsLoggedIn)
                {
                    LoginController.Instance.FBUserId = AccessToken.CurrentAccessToken.UserId;
                    LoginController.Instance.FBUserToken = AccessToken.CurrentAccessToken.TokenString;
                    LoginController.Instance.LoginStoreType = LoginSDKType.Facebook;

                    Action facebookCb = () =>
                    {
                        var loginMessage = new CSEvmeRioToBindFB();
                        loginMessage.fbToken = AccessToken.CurrentAccessToken.TokenString;
                        loginMessage.f = AppManager.Instance.RemoteVersion.AppVersion.appFvalue;
                        loginMessage.fbid = AccessToken.CurrentAccessToken.UserId;
                        loginMessage.deviceUUID = AppManager.Instance.DeviceID;
                        loginMessage.characterName = PlayerModelLocator.Instance.selfInfoData.name;
                        NetManager.SendMessage(loginMessage);

                    };
                    Action callBack = facebookCb;
                    CheckSelfInfo(callBack);
                }
                else
                {
                    BubbleManager.Instance.ShowBubble("Facebook Bind Fail");
                }
            };
            Action loginBind = () =>
            {
                List<string> permissions = new List<string>();
                permissions.Add("public_profile");
                permissions.Add("email");
                permissions.Add("user_friends");
                FB.LogInWithReadPermissions(permissions, OnBindFaceBookResult);


            };
            FaceBookManager.Singleton.isFBinit(loginBind);
        }
        public override void LoginOut()
        {
            base.LoginOut();
            // Logout runs only when the SDK is initialised; TokenString is cleared in that case
            // alone and otherwise keeps its value.
            if (FB.IsInitialized)
            {
                FB.LogOut();
                TokenString = string.Empty;
            }
        }
        public override void QuitGame()
        {
            base.QuitGame();
            PlatformManager.Instance.PlatformSdkResponse.CallStatic("StopInAppBilling");
        }
        /// <summary>
        /// Starts three Facebook API lookups at once, with no waiting between them: invitable
        /// friends, in-game friends, and the player's own id and name. Each friend lookup is
        /// retried once when its result is empty, and a second empty result is stored as it is.
        /// Only the self lookup calls callBack, after parsing into selfInfoData, so callBack may
        /// run before the friend lists arrive.
        /// </summary>
        void CheckSelfInfo(Action callBack)
        {

            string invitableUrl = "/me/invitable_friends?fields=name,id&limit=100";
            Action<string> OnInvitableResult = inviteResult =>
            {
                FriendManager.Singleton.friendListOutGameData = inviteResult;
                if (string.IsNullOrEmpty(FriendManager.Singleton.friendListOutGameData))
                {
                    GameLogger.Log(" out look up agin");
                    FaceBookManager.Singleton.FBAPILookUp(invitableUrl, result =>
                    {
                        FriendManager.Singleton.friendListOutGameData = result;

                    });
                }
            };
            GameLogger.Log("===invitableUrl===" + invitableUrl);
            FaceBookManager.Singleton.FBAPILookUp(invitableUrl, OnInvitableResult);


            string friendUrl = "/me/friends?fields=name,id&limit=100";
            Action<string> OnFriendResult = inGameResult =>
            {
                FriendManager.Singleton.friendListInGameData = inGameResult;
                if (string.IsNullOrEmpty(FriendManager.Singleton.friendListInGameData))
                {
                    GameLogger.Log(" in look up agin");
                    FaceBookManager.Singleton.FBAPILookUp(friendUrl, result =>
                    {
                        FriendManager.Singleton.friendListInGameData = result;

                    });
                }
            };
            GameLogger.Log("===friendUrl===" + friendUrl);
            FaceBookManager.Singleton.FBAPILookUp(friendUrl, OnFriendResult);

            Action<string> OnSelfResult = result =>
            {
                GameLogger.Log("===OnSelfResult===" + result);
                PlayerModelLocator.Instance.selfInfoData = JSONParser.GetObject<FaceBookPlayerData>(result);
                // A null callBack is allowed; the profile is still stored.
                if (callBack != null)
                    callBack();
            };
            FaceBookManager.Singleton.FBAPILookUp("/me?fields=id,name", OnSelfResult);
        }

        public override void Pay(string productid, string orderId)
        {
            base.Pay(productid, orderId);
            GameLogger.Log("=====PurchaseItem ==="+productid+" === orderId== "+orderId);
            // The outcome comes back later through OnPurchaseFinished or OnPurchaseError,
            // registered in Init.
            PlatformManager.Instance.PlatformSdkResponse.CallStatic("PurchaseItem",new object[] { productid, orderId });
        }
        /// <summary>
        /// obj must hold order id, product data and signature separated by '|', with at least three
        /// fields, or the indexing throws. The three parts go to the server as CSGoogleChargeCheck
        /// first. The product data is then read as JSON for productId, whose mall entry supplies
        /// costRMB for the Adjust events.
        /// </summary>
        private void OnPurchaseFinished(string obj)
        {
            GameLogger.Log("====OnPurchaseFinished===="+obj);
            string[] purchaseData = obj.Split('|');
            GameLogger.Log("====orderId===="+purchaseData[0]);
            GameLogger.Log("====productData===="+purchaseData[1]);
            GameLogger.Log("====dataSignature===="+purchaseData[2]);
			var message = new CSGoogleChargeCheck();
			message.orderId = purchaseData[0];
			message.productData = purchaseData[1];
			message.dataSignature = purchaseData[2];			
			NetManager.SendMessage(message);


            // Expects a productId key in the JSON and a mall entry for that id, since
            // mallItem.costRMB is read in every branch below.
            var productJson = (Dictionary<string, object>)Json.Deserialize(purchaseData[1]);
            var productId = (string)productJson["productId"];
            GameLogger.Log("current productId" + productId);
            MallTemplate mallItem = MallManager.Singleton.GetMallById(productId);
            string token = String.Empty;
            // An id containing yueka also sends rechargeMonth, and one containing xiangou sends
            // rechargeLimit; yueka is checked first, so an id with both sends only rechargeMonth.
            // rechargeNew follows for every purchase, so a yueka purchase reports twice. An empty
            // token skips its event.
            if (productId.IndexOf("yueka") != -1)
            {
                token = IsLandManager.Singleton.GetAdjustToken("rechargeMonth");
                GameLogger.Log("yue ka " + token + " mallItem.costRMB" + mallItem.costRMB);
                if (token != String.Empty)
                {
                    PlatformManager.Instance.SendAdjustRechargeEvent(token, mallItem.costRMB, purchaseData[0]);
                }
            }
            else if (productId.IndexOf("xiangou") != -1)
            {
                token = IsLandManager.Singleton.GetAdjustToken("rechargeLimit");
                GameLogger.Log("xiangou " + token + " mallItem.costRMB" + mallItem.costRMB);
                if (token != String.Empty)
                {
                    PlatformManager.Instance.SendAdjustRechargeEvent(token, mallItem.costRMB, purchaseData[0]);
                }
            }

            token = IsLandManager.Singleton.GetAdjustToken("rechargeNew");
            GameLogger.Log("recharge " + token + " mallItem.costRMB" + mallItem.costRMB);
            if (token != String.Empty)
            {
                PlatformManager.Instance.SendAdjustRechargeEvent(token, mallItem.costRMB, purchaseData[0]);
            }

        }
        private void OnPurchaseError(string obj)
        {
            GameLogger.Log("====OnPurchaseError===="+obj);
			BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.common, @"recharFail"));
        }
        public override void CheckRecharge(string productId)
        {
            base.CheckRecharge(productId);
            // The native Consume result arrives at OnConsumeFinished or OnConsumeError.
            PlatformManager.Instance.PlatformSdkResponse.CallStatic("Consume", new object[] { productId });
        }
        private void OnConsumeFinished(string obj)
        {
            GameLogger.Log("====OnConsumeFinished===="+obj);
            // The payload is only logged; MallManager is just told that consumption finished.
            MallManager.Singleton.ConsumeFinish();
            
        }
        private void OnConsumeError(string obj)
        {
            GameLogger.Log("====OnConsumeError===="+obj);
			BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.common, @"notFinishRecharge"));
        }
        /// <summary>
        /// Same three-part format and server check as OnPurchaseFinished, but no Adjust events are
        /// sent here.
        /// </summary>
        private void OnQueryInventoryFinished(string obj)
        {
            GameLogger.Log("====OnQueryInventoryFinished===="+obj);
			string[] purchaseData = obj.Split('|');
			var message = new CSGoogleChargeCheck();
			message.orderId = purchaseData[0];
			message.productData = purchaseData[1];
			message.dataSignature = purchaseData[2];			
			NetManager.SendMessage(message);

        }
    }
}
