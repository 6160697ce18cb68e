using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Utils;

namespace Assets.Scripts.Game.Config.Platform
{
    /// <summary>
    /// Base of the sales/sign-in platforms PlatformManager picks from PlatformConfig.SdkType. It keeps
    /// the native callbacks by key, the login type last used and the platform's session token; the
    /// platforms override the calls they carry out.
    /// </summary>
    public class BasePlatform
    {
        private readonly Dictionary<string, Action<string>> callbacks = new Dictionary<string, Action<string>>();

        /// <summary>
        /// True once the native side has reported its start (copied from PlatformManager).
        /// </summary>
        public bool IsInitialized;

        /// <summary>
        /// Login type of the last LoginByType call (LoginSDKType / LoginMothod codes); 0 before any.
        /// </summary>
        public int loginType;

        /// <summary>
        /// Session token handed out by the platform's sign-in; emptied on logout.
        /// </summary>
        public string TokenString = string.Empty;

        /// <summary>
        /// Forgets every registered callback; subclasses register theirs after calling this.
        /// </summary>
        public virtual void Init()
        {
            callbacks.Clear();
        }

        /// <summary>
        /// Registers the handler run when a native message with this key arrives; a second
        /// registration replaces the first.
        /// </summary>
        protected void Register(string key, Action<string> callback)
        {
            callbacks[key] = callback;
        }

        /// <summary>
        /// Runs the handler registered for key with the message's value; an unknown key is logged.
        /// </summary>
        public void InvokeCallback(string key, string value)
        {
            Action<string> callback;
            if (callbacks.TryGetValue(key, out callback) && callback != null)
            {
                callback(value);
            }
            else
            {
                GameLogger.Log("platform callback not registered: " + key);
            }
        }

        /// <summary>
        /// Sends the app-start report; the base only logs it.
        /// </summary>
        public virtual void StartReport()
        {
            GameLogger.Log("platform start report " + GetType().Name);
        }

        /// <summary>
        /// Starts a login of the given type; the base records the type.
        /// </summary>
        public virtual void LoginByType(int type)
        {
            loginType = type;
        }

        /// <summary>
        /// The login channel the player signed in with (LoginSDKType), stored as LoginStoreType after
        /// a login; the typed account is no channel (StoreType.NULL), so no restart signs it in again.
        /// </summary>
        public virtual int GetPlatformType()
        {
            return loginType == LoginMothod.Account ? StoreType.NULL : loginType;
        }

        /// <summary>
        /// Called after the login reply, once the role is known.
        /// </summary>
        public virtual void SubmitRoleInfo()
        {
            GameLogger.Log("platform submit role info, login type " + loginType);
        }

        /// <summary>
        /// Links the current account to a social sign-in.
        /// </summary>
        public virtual void BindFacebook()
        {
            GameLogger.Log("platform bind facebook");
        }

        /// <summary>
        /// Signs out of the platform: forgets the login type.
        /// </summary>
        public virtual void LoginOut()
        {
            loginType = 0;
        }

        /// <summary>
        /// Called when the game quits.
        /// </summary>
        public virtual void QuitGame()
        {
            GameLogger.Log("platform quit");
        }

        /// <summary>
        /// Starts the payment of an order; the answer comes back through InvokeCallback.
        /// </summary>
        public virtual void Pay(string productId, string orderId)
        {
            GameLogger.Log("platform pay " + productId + " order " + orderId);
        }

        /// <summary>
        /// Completes (consumes) a purchase the server has verified.
        /// </summary>
        public virtual void CheckRecharge(string productId)
        {
            GameLogger.Log("platform check recharge " + productId);
        }
    }
}
