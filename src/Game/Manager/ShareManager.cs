/*
 * Posts a Facebook feed share whose link and picture are both the CDN image at "/share/{id}.jpg".
 * The post is made only once FaceBookManager reports the SDK ready. The optional callback receives
 * true only when the share was not cancelled and its Error equals string.Empty.
 */
using System;
using UnityEngine;
using Facebook.Unity;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;

namespace Assets.Scripts.Game.Manager
{
    public class ShareManager
    {
        static ShareManager instance;
        public static ShareManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new ShareManager();
                }
                return instance;
            }
        }

        public void ShareContent(String title, String conent, string id = "6", Action<bool> callBack = null)
        {
            // With the default id "6" this is cdnUrl + "/share/6.jpg". The Uri constructors below
            // throw if the result is not a valid absolute URI.
            var url = AppManager.Instance.RemoteVersion.AppVersion.cdnUrl + "/share/" + id + ".jpg";
            GameLogger.Log("share Url " + url);
    
            FaceBookManager.Singleton.isFBinit(() =>
            {
                FB.FeedShare(string.Empty, new Uri(url),
                    title,
                    string.Empty,
                    conent,
                    new Uri(url),
                    string.Empty, result =>
                           {
                               // Success needs both conditions: the share was not cancelled and
                               // Error is exactly the empty string.
                               var showResult = !result.Cancelled && result.Error == string.Empty;
                               if (callBack != null)
                               {
                                   callBack(showResult);
                               }
                           });
            });
        }
    }
}
