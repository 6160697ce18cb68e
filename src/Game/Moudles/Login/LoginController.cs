/*
 * Runs the login handshake and the return to the login screen. Init subscribes to log, disconnect,
 * login-result and newbie-step notifications. A successful login result sends CSEnterGame and then
 * either enters the home state at once or, when the guide is open, waits for the newbie-step
 * notification, which may show window 1005 first. Disconnect notices become a message tip or a
 * logout. Logout tears down views and managers, subscribes again through Init, switches to the
 * login state and reloads the service config.
 */
using System.Collections.Generic;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Load;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Moudles.Home.HomeState;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.State;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.UI.Event;
using Assets.Scripts.Core.Audio;

namespace Assets.Scripts.Game.Moudles.Login
{
    /// <summary>
    /// Reached through Instance, which SingletonProvider supplies.
    /// </summary>
    public class LoginController
    {
        /// <summary>
        /// Default id, returned by EvmerioId until something assigns it.
        /// </summary>
        private string mUserId = "159630548";

        public string m_NormalUserName = string.Empty;
        public string m_NormalUserPassword = string.Empty;

        public LoginController() { }

        public static LoginController Instance
        {
            get { return SingletonProvider<LoginController>.Instance; }
        }

        public void Init()
        {
            NotificationManager.Instance.Subscribe("_MESSAGELOG", OnShowMessageLog);
            NotificationManager.Instance.Subscribe("_DISCONNECTED", OnDisConnect);

            NotificationManager.Instance.Subscribe("_SC_LOGIN_RESULT", SC_LOGIN_RESULT);
            NotificationManager.Instance.Subscribe("_SCNewbieCurStep", CheckGuide);
        }

        /// <summary> 
        /// 登录渠道 
        /// </summary>
        public int LoginStoreType
        {
            // These properties read and write PlayerPrefs directly, so their values persist across
            // app restarts; unset keys read as 0 or an empty string.
            get { return UnityEngine.PlayerPrefs.GetInt("LoginStoreType",0); }
            set { UnityEngine.PlayerPrefs.SetInt("LoginStoreType", value); }
        }
        /// <summary> 
        /// api token 
        /// </summary>
        public string FBUserToken
        {
            get { return UnityEngine.PlayerPrefs.GetString("FBUserToken", string.Empty); }
            set { UnityEngine.PlayerPrefs.SetString("FBUserToken", value); }
        }
        /// <summary> 
        /// 快捷登录ID 
        /// </summary>
        public string FBUserId
        {
            get { return UnityEngine.PlayerPrefs.GetString("FBUserId", string.Empty); }
            set { UnityEngine.PlayerPrefs.SetString("FBUserId", value); }
        }
        public string RoleName
        {
            get { return UnityEngine.PlayerPrefs.GetString("RoleName", string.Empty); }
            set { UnityEngine.PlayerPrefs.SetString("RoleName", value); }
        }
        public int RoleLevel
        {
            get { return UnityEngine.PlayerPrefs.GetInt("RoleLevel", 0); }
            set { UnityEngine.PlayerPrefs.SetInt("RoleLevel", value); }
        }

        #region 登录
        public string EvmerioId
        {
            get
            {
                // Unlike the properties above, this id lives only in memory.
                return mUserId;
            }
            set
            {
                mUserId = value;
            }
        }
        #endregion
        private void SC_LOGIN_RESULT(MessageObject eb)
        {
            // MsgValue must be a JSON string whose object has a data entry holding success, error
            // and firstLogin.
            string strPacket = (string)eb.MsgValue;

            var result = Core.Utils.Text.Json.Deserialize(strPacket) as System.Collections.Generic.Dictionary<string, object>;
            // A reply without data, or with success false, is raised as a _DISCONNECTED notice
            // with LOGIN_ERROR, which OnDisConnect turns into the loginFail message.
            if (!result.ContainsKey("data"))
            {
                NotificationManager.Instance.Notify("_DISCONNECTED", DisconnectReason.LOGIN_ERROR);
                return;
            }
            var values = (System.Collections.Generic.Dictionary<string, object>)result["data"];
            bool success = (bool)values["success"];
            if (!success)
            {

                NotificationManager.Instance.Notify("_DISCONNECTED", DisconnectReason.LOGIN_ERROR);
                // The server's error text is only logged.
                Core.Utils.GameLogger.LogWarning((string)values["error"]);
                return;
            }
            // firstLogin is copied into isCreateRoleName on the player model.
            Message.ModelLocator.PlayerModelLocator.Instance.isCreateRoleName = (bool)values["firstLogin"];
            SceneManager.Instance.UpdateLoadingProgress(0.9f, null, 0.3f);

            // The platform type is saved to PlayerPrefs and sets wasConnectedFB, which is true
            // only for Facebook.
            int storeType = PlatformManager.Instance.CurPlatform.GetPlatformType();
            LoginStoreType = storeType;
            if (storeType == LoginSDKType.Facebook)
            {
                Message.ModelLocator.PlayerModelLocator.Instance.SetValue("wasConnectedFB", true);
            }
            else
            {
                Message.ModelLocator.PlayerModelLocator.Instance.SetValue("wasConnectedFB", false);
            }

            NetManager.SendMessage(new Message.CSEnterGame());

            PlatformManager.Instance.CurPlatform.SubmitRoleInfo();

            // With the guide open, entry is deferred: CSNewbieCurStep is sent, and EnterGame runs
            // later from CheckGuide when _SCNewbieCurStep arrives.
            if (GuideManager.Singleton.IsOpenGuide)
            {
                Net.NetManager.SendMessage(new Message.CSNewbieCurStep());
            }
            else
            {
                EnterGame();
            }
        }

        private void CheckGuide(MessageObject msg = null)
        {
            // msg is not read. The loading screen is hidden first; then either window 1005 is
            // shown with an action that calls EnterGame, or the game is entered at once.
            SceneManager.Instance.HideLoading();

            if (GuideManager.Singleton.PlayOpenAnim)
            {
                System.Action action = () => {
                    EnterGame();
                };
                WindowManager.ShowWindow(1005, action);
            }
            else
            {
                EnterGame();
            }
        }

        /// <summary>
        /// Switches to the home state, passing the current state type as the one being left. It
        /// then sends the push settings, asks for red tips and the offline bonus, starts ping
        /// monitoring and sets the main city music.
        /// </summary>
        private void EnterGame()
        {
            // 状态切换
            StateMachine.Instance.SetActiveState(GameStateType.GT_HOME,
                StateMachine.Instance.ActiveState.GetStateType(),
                new HomeStateParam());

            // 发送推送设置
            SettingManager.Singleton.CheckPush();

            // 红点信息
            Message.ModelLocator.RedTipsModelLocator.Instance.isFirstRequestRedTips = false;
            // isFirstRequestRedTips is already false when this request goes out.
            NetManager.SendMessage(new Message.CSRedTips());

            // 离线奖励
            NetManager.SendMessage(new Message.CSOfflineBonus());

            // 开始网络延时监测
            NetPing.Instance.Start();

            // 播放背景音乐
            AudioManager.Instance.SetBackgroundSoundType(Core.Audio.BackgroundAudioDefine.AudioBackgroundSoundType.MainCity);
        }

        public void OnDisConnect(MessageObject eb)
        {
            // MsgValue is read as an int and cast to DisconnectReason.
            UnityEngine.Debug.Log("消息断开原因:" + (DisconnectReason)(int)eb.MsgValue);
            string str = string.Empty;
            // LOGOUT goes straight to Logout with no message; reasons not listed leave the text
            // empty.
            switch ((DisconnectReason)(int)eb.MsgValue)
            {
                case DisconnectReason.LOGOUT:
                    Logout();
                    return;

                case DisconnectReason.PING_TIMEOUT:
                    str = Lang.GetValue(MoudleName.login, "connectError");
                    break;

                case DisconnectReason.DISCONNECT:
                    str = Lang.GetValue(MoudleName.login, "checkNetwork");
                    NetPing.Instance.Stop();
                    break;

                case DisconnectReason.SERVER_EXCEPTION:
                    str = Lang.GetValue(MoudleName.login, "serverException");
                    break;

                case DisconnectReason.LOGIN_ERROR:
                    str = Lang.GetValue(MoudleName.common, "loginFail");
                    break;
            }

            // The tip is shown only outside the login state, after the loading screen is hidden;
            // on the login screen the text is dropped.
            if (StateMachine.Instance.ActiveState.GetStateType() != GameStateType.GT_LOGIN)
            {
                SceneManager.Instance.HideLoading();

                TopManager.Instance.ToggleView(10, 1, str);
            }
        }

        // 退出消息
        public void Logout(bool isShowLoading = false)
        {
            //清理View
            ClearView();

            //清理数据
            ClearData();
            // The reset notices dropped Init's subscriptions; the next login needs them again.
            Init();

            // 清理资源缓存
            GameUtils.ClearResource();

            // With isShowLoading, the loading screen is shown and the switch to the login state
            // waits for GameUtils.DelayExcute(1, ...); otherwise the switch happens immediately.
            // Both paths hide the waiting and loading screens afterwards.
            if (isShowLoading)
            {
                SceneManager.Instance.ShowLoading();

                DelayManager.Callback callback = () =>
                {
                    StateMachine.Instance.SetActiveState(GameStateType.GT_LOGIN,
                        StateMachine.Instance.ActiveState.GetStateType(),
                        new LoginStateParam());
                    SceneManager.Instance.HideWaiting();
                    SceneManager.Instance.HideLoading();
                };
                GameUtils.DelayExcute(1, callback);
            }
            else
            {
                StateMachine.Instance.SetActiveState(GameStateType.GT_LOGIN,
                    StateMachine.Instance.ActiveState.GetStateType(),
                    new LoginStateParam());
                SceneManager.Instance.HideWaiting();
                SceneManager.Instance.HideLoading();
            }
            // Runs right away, before any delayed state switch.
            ReLoadServiceConfig();
        }

        // 重新加载ViewFactory
        private void ClearView()
        {
            Dictionary<string, bool> win = new Dictionary<string, bool>();
            win.Add("CommonAlert", false);

            LayerManager.Instance.Clean(win);
            TipManager.Instance.Reset();
            FaceUIManager.Instance.Reset();
            SceneManager.Instance.Reset();
            TopManager.Instance.Reset();
            WindowManager.Instance.Reset();
            // The factory is created after every view manager above has been reset.
            ViewFactory.Create();
        }

        // 重新加载数据管理器
        private void ClearData()
        {
            // The DragonBones animation clock is cleared first, then ping monitoring, timers and
            // notifications stop before the data models and managers are reset.
            DragonBones.UnityFactory.clock.Clear();

            // 断网
            NetPing.Instance.Stop();
            // 计时器
            TimerManager.Instance.Reset();
            // 消息通知
            NotificationManager.Instance.Reset();
            // 数据监听
            Message.ModelLocator.PlayerModelLocator.Instance.Reset();
            // 配置表管理器
            TemplateManager.Instance.Reset();
            // 3D渲染纹理
            RenderTextureManager.Instance.Destroy();
            // 3DUI渲染纹理
            UIRenderTextureManager.Instance.Destroy();
            // 声音
            AudioManager.Instance.Reset();
            // 重连重置
            RestoreManager.Instance.Reset();
            // 主城重置
            Home.HomeState.HomeState.Reset();

            // 活动重置
            Message.ModelLocator.WheelModelLocator.Instance.Reset();
            Message.ModelLocator.PetModelLocator.Instance.Reset();
            Message.ModelLocator.MessageModelLocator.Instance.Reset();
            MessageManager.Instance.Reset();
            Message.ModelLocator.ActivityModelLocator.Singleton.Reset();
            ActivityManager.Singleton.Reset();
            MallManager.Singleton.Reset();
            UIMenuManager.Singleton.Reset();
            Message.ModelLocator.NoticeModelLocator.Singleton.Reset();
            NoticeManager.Singleton.Reset();
            UIEventInterceptor.Reset();
        }

        public void ReLoadServiceConfig()
        {
            // Only LoaderEvent.Complete leads to parsing; other events are only logged, and so is
            // a false ParseConfig result.
            System.Action<string, LoaderEvent, object> action = (path, eventType, data)=>
            {
                UnityEngine.Debug.Log("-------eventType:"+eventType +" path:" + path + "data:" + data);

                if(eventType==LoaderEvent.Complete)
                {
                    var result = AppManager.Instance.ServiceSetting.ParseConfig((string)data);
                    if (result == false)
                        UnityEngine.Debug.Log("ReLoadServiceConfig Fail");
                }
            };

            // Remote mode downloads ServiceUrl through ResourceManager. Otherwise the bundled
            // Configs/ios_service text asset is loaded and passed to the same action as a
            // completed load, and a missing asset does nothing.
            if (AppManager.Instance.AppSetting.IsLoadRemoteConfig)
            {
                ResourceManager.Instance.LoadWebUrl(Config.ResourcePath.ServiceUrl, FileType.res_text, action);
            }
            else
            {
                var data = UnityEngine.Resources.Load("Configs/ios_service") as UnityEngine.TextAsset;
                if (data != null)
                {
                    action("Configs/ios_service", LoaderEvent.Complete, data.text);
                }
            }
        }

        private void OnShowMessageLog(MessageObject eb)
        {
            if (eb == null)
            {
                return;
            }
            // Logs each message's registered name and id in red rich text.
            Core.Utils.GameLogger.Log(string.Format("▶<color=red>{0}---{1}</color>", GameMessageMapper.Singleton.GetRegisterMsgName((short)eb.MsgValue), (short)eb.MsgValue));

            //接收和发送时间段检测网络.
            if ((short)eb.MsgValue != 202 && (short)eb.MsgValue != 206)
            {
                // Every message id other than 202 and 206 restarts ping monitoring.
                NetPing.Instance.Start();
            }
        }

    }
}
