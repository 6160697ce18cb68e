/*
 * MonoBehaviour that links the game with native code in both directions. Init looks up a Java
 * helper class and the current Unity activity, and the Call helpers invoke Java methods through
 * these handles after logging the arguments. Message receives "key!value" callbacks and passes
 * them to the current platform on iOS and Android. On desktop, Init returns before any lookup, so
 * every helper finds a null handle, logs and returns a default.
 */
using Assets.Scripts.Core.Manager;
using UnityEngine;

namespace Assets.Scripts.Game.Config.Platform
{
    public class SdkResponse : MonoBehaviour
    {
        /// <summary>
        /// The current Unity activity, target of Call, CallForReturn, CallForInt and
        /// CallForReturnByParam.
        /// </summary>
        AndroidJavaObject _contex;
        AndroidJavaClass _xingGeInstance;
        /// <summary>
        /// Java class used only by CallStatic.
        /// </summary>
        AndroidJavaClass unityPlayer;

        public void Init()
        {
            if (SystemInfo.deviceType == DeviceType.Desktop)
                return;

            unityPlayer = new AndroidJavaClass("com.platoevolved.inappbillingunity.UnityAndroid");
            _contex = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        
        
        /// <summary>
        /// 回调方法  用于  和java通信
        /// </summary>
        /// <param name="str"></param>
        public void Message(string str)
        {
            

            Debug.Log ("getSdkMessage:" + str);

            // The string needs at least one '!' and only the first two parts are used. For
            // example, "loginResult!ok!x" delivers key "loginResult" and value "ok".
            var strArray = str.Split ('!');

            var key = strArray [0];

            var value = strArray [1];


            if (Application.platform == RuntimePlatform.IPhonePlayer) {
				if (PlatformManager.Instance.CurPlatform != null) {
					PlatformManager.Instance.CurPlatform.InvokeCallback (key, value);
				}
			} else if (Application.platform == RuntimePlatform.Android) {
                // Reading CurPlatform builds the platform when SdkType allows one, so the else
                // branch runs only when no platform class matches the SDK type.
                if (PlatformManager.Instance.CurPlatform != null)
                {
					PlatformManager.Instance.CurPlatform.InvokeCallback(key, value);
                }
				else if(key==PlatformConfig.ANDROID_MSG_STARTSRESULT)
				{
					// Stored so that a platform created later starts with IsInitialized set.
					PlatformManager.Instance.GetInitializedMessage=true;
				}
            }
        }
        
        /// <summary>
        /// 调用JAVA静态方法
        /// </summary>
        /// <param name="methodName">方法名称</param>
        /// <param name="args">具体参数</param>
        public void CallStatic(string methodName, params object[] args)
        {
            if (null == unityPlayer)
            {
                Debug.Log("unityPlayer is null");
                return;
            }
            var argsStr = string.Empty;
            // Arguments are joined only for the log, each followed by two spaces: arguments (5,
            // "a") log as "5  a  ".
            foreach (var t in args)
            {
                argsStr += t + "  ";
            }
            Debug.Log("sendSdkMessage:" + methodName + ":" + argsStr);
            
            // The original args array is passed to Java, not the joined log string.
            unityPlayer.CallStatic(methodName, args);
        }
        
        /// <summary>
        /// 调用java非静态方法
        /// </summary>
        /// <param name="methodName">方法名称</param>
        /// <param name="args">具体参数</param>
        public void Call(string methodName, params object[] args)
        {
            // On desktop Init leaves _contex null, so Call and the CallFor methods log and return
            // their defaults: nothing, an empty string or 0.
            if (null == _contex)
            {
                Debug.Log("jo is null");
                return;
            }
            var argsStr = string.Empty;
            foreach (var t in args)
            {
                argsStr += t + "  ";
            }
            Debug.Log("sendSdkMessage:" + methodName + ":" + argsStr);
            
            _contex.Call(methodName, args);
        }

        /// <summary>
        /// 调用java方法  并且返回对应的参数 string类型
        /// </summary>
        /// <param name="methodName">方法名称.</param>
        public string CallForReturn(string methodName)
        {
            
            if (null == _contex)
            {
                Debug.Log("jo is null");
                return string.Empty;
            }
            
            Debug.Log("CallForReturn:" + methodName);
            // The Java method is called without arguments; use CallForReturnByParam when it takes
            // parameters.
            string ret  = _contex.Call<string>(methodName);
            
            return ret;
        }

        /// <summary>
        /// 调用java方法  并返回对应的参数 int类型
        /// </summary>
        /// <returns>The for return int.</returns>
        /// <param name="methodName">Method name.</param>
        public int CallForInt(string methodName)
        {
            if (null == _contex)
            {
                Debug.Log("jo is null");
                return 0;
            }
            
            Debug.Log("CallForInt:" + methodName);
            // Returns 0 both on desktop and when the Java method itself returns 0, so the result
            // alone does not show which case occurred.
            int ret  = _contex.Call<int>(methodName);
            
            return ret;
        }
        


        /// <summary>
        /// 调用java方法， 并返回对应的参数 同时传入string类型的参数
        /// </summary>
        /// <returns>The for return by parameter.</returns>
        /// <param name="methodName">Method name.</param>
        /// <param name="args">Arguments.</param>
        public string CallForReturnByParam(string methodName,params object[] args)
        {
            if (null == _contex)
            {
                Debug.Log("jo is null");
                return string.Empty;
            }

            var argsStr = string.Empty;
            foreach (var t in args)
            {
                argsStr += t + "  ";
            }
            
            Debug.Log("CallForReturnByParam:" + methodName+":"+argsStr);

            string ret  = _contex.Call<string>(methodName,args);
            
            return ret;
        }
    }
}
