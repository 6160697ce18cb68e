/*
 * Wraps Facebook SDK calls behind a lazily created singleton, deferring each Graph query or app
 * request until the SDK's init callback has run. Graph query results reach the caller only on
 * success, while app requests always report a status code along with the raw result. Binding an
 * account is a two-step exchange. ConnectFacebook stores a completion callback and asks the
 * platform to bind. The bind-result notification then updates login and player state and invokes
 * that callback.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Login;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.UI;
using Facebook.Unity;
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Game.Manager
{
    public class FaceBookManager
    {
        static FaceBookManager instance;
        public static FaceBookManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new FaceBookManager();
                }
                return instance;
            }
        }
        /// <summary>
        /// Runs callBack after FB.Init completes when the SDK is not initialized yet, or right away
        /// when it is; a null callBack is allowed.
        /// </summary>
        public void isFBinit(Action callBack = null)
        {

            GameLogger.Log("facebook  is init "+FB.IsInitialized);
            if (!FB.IsInitialized)
            {
                FB.Init(delegate ()
                {
                     if (callBack != null)
                         callBack();               
                }, null);
            }
            else {
                if (callBack != null)
                    callBack();
            }
        }
        /// <summary>
        /// 好友数据查询
        /// </summary>
        /// <param name="url"></param>
        /// <param name="callBack"></param>
        public void FBAPILookUp(string url, Action<string> callBack)
        {
            Action action = delegate ()
            {
                // Issues a GET on the given Graph path once the SDK is ready.
                FB.API(url, HttpMethod.GET, delegate (IGraphResult result)
                {
                    // On error the failure is logged and a bubble shown, and callBack is not
                    // called, so failed lookups get no reply.
                    if (result.Error != null)
                    {
                        GameLogger.Log("url " + url + "   result.Error " + result.Error);
                        BubbleManager.Instance.ShowBubble(Lang.GetValue(Assets.Scripts.Game.UI.MoudleName.login, "faceBookError"));
                    }
                    else
                    {
                        callBack(result.RawResult);
                    }
                }, null);
            };
            isFBinit(action);
        }
        /// <summary>
        /// 好友分享
        /// </summary>
        /// <param name="title"></param>
        /// <param name="content"></param>
        /// <param name="requestTo"></param>
        /// <param name="callBack"></param>
        public void FBAppRequest(string title, string content, List<string> requestTo, Action<int, string> callBack)
        {
            Action action = delegate ()
            {
                // Passes content as the message, requestTo as recipients and title as the dialog
                // title, with no filters, exclusions or recipient limit, and an empty data string.
                FB.AppRequest(content, requestTo, null, null, null, string.Empty, title, delegate (IAppRequestResult result)
                {
                    // Status codes are 1 for success, 2 for error and 3 for cancelled. A cancelled
                    // key overrides an error because it is checked second.
                    int value = 1;
                    if (result.Error != null)
                    {
                        value = 2;
                        GameLogger.Log(result.Error + ": for friend ");
                    }
                    object obj;
                    if (result.ResultDictionary.TryGetValue("cancelled", out obj))
                    {
                        value = 3;
                        GameLogger.Log("Request cancelled");
                    }

                    GameLogger.Log("==result.RawResult==" + result.RawResult);
                    // callBack is invoked for every outcome, errors included.
                    callBack(value, result.RawResult);
                });
            };
            isFBinit(action);       
        }

        /// <summary>
        /// Completion callback kept between ConnectFacebook and the bind-result notification.
        /// </summary>
        Action OnConnectCompelte;
        public void ConnectFacebook(Action OnConnectCompelte)
        {
            // Subscribes before starting the bind so the result notification has a handler when it
            // arrives.
            NotificationManager.Instance.Subscribe("_SC_FEIDOUTOBIND_RESULT", OnSCEvmerioToBind);
            this.OnConnectCompelte = OnConnectCompelte;
            PlatformManager.Instance.CurPlatform.BindFacebook();
        }

        void OnSCEvmerioToBind(MessageObject eb)
        {
            SCEvmeRioToBindResult resType = eb.MsgValue as SCEvmeRioToBindResult;
            // A flag of 1 means the bind succeeded.
            if (resType != null && resType.flag == 1)
            {
                PlayerModelLocator.Instance.SetValue("wasConnectedFB", true);
                GameLogger.Log("wasConnectedFB    "+ PlayerModelLocator.Instance.wasConnectedFB);
                if (PlayerModelLocator.Instance.selfInfoData !=null)
                {
                    FriendManager.Singleton.LoadFaceBookHeadImgByID(LoginController.Instance.FBUserId, 
                        delegate(bool succ, UnityEngine.Texture text,string resultId) {
                        // Bumps charIcon by one once the head image request returns; the load
                        // result itself is not checked.
                        PlayerModelLocator.Instance.SetValue("charIcon", PlayerModelLocator.Instance.charIcon + 1);
                    });
                }

                //Facebook绑定
                WindowManager.ShowWindow((int)WindowEnum.WindowConnectSuccess,null);
            }
            else if (resType != null && resType.flag == 2)
            {
                // A flag of 2 logs out and then, after a 1 second delay, logs in again with the
                // Facebook login type.
                LoginController.Instance.Logout(true);
                GameUtils.DelayExcute(1f, delegate
                {
                    PlatformManager.Instance.CurPlatform.LoginByType((int)LoginType.LOGIN_TYPE_FACEBOOK);
                });
            }
            else 
            {
                // Any other flag, or a missing payload, reverts to guest login and clears the
                // stored Facebook id and token.
                LoginController.Instance.LoginStoreType = (int)LoginType.LOGIN_TYPE_GUEST;
                LoginController.Instance.FBUserId = string.Empty;
                LoginController.Instance.FBUserToken = string.Empty;
                BubbleManager.Instance.ShowBubble(Lang.GetValue(Assets.Scripts.Game.UI.MoudleName.friend, "connectFbFail"));
            }
            // The completion callback runs after every branch, whether or not the bind succeeded.
            if (OnConnectCompelte != null)
            {
                OnConnectCompelte();
            }

        }


    }
}
