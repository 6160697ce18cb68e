/*
 * Hosts a UniWebView on the "BgContent" child and points it at a URL fetched from the selected
 * game server. At init it finds or adds the web view, makes a blocking GET to the server's webUrl
 * endpoint with the shared cookie container, parses the JSON reply and loads the returned url when
 * data.success is true. OnShow and OnClose pair the window's show and hide with the web view's.
 */
using System;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.Utils.Text;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Moudles.Activity;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Widget;
using Facebook.Unity;
using UnityEngine;
using System.Net;
using System.IO;
using System.Collections.Generic;

namespace Assets.Scripts.Game.Moudles.Settings
{
	public class WindowFeedBack : TweenWindow
	{
        private UniWebView webView;

		public WindowFeedBack ()
        {
		}

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            this.AddChildMouseClickEvent("IconButton_Exit", OnClose);
            GameObject obj = this.FindChild("BgContent");
            webView = obj.GetComponent<UniWebView>();
            // Handlers are subscribed only when the component is newly added, so a UniWebView
            // already on the object does not get these handlers.
            if(webView == null)
            {
                webView = obj.AddComponent<UniWebView>();
                webView.OnReceivedMessage += OnReceivedMessage;
                webView.OnLoadComplete += OnLoadComplete;
                webView.OnWebViewShouldClose += OnWebViewShouldClose;
                webView.OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
                webView.InsetsForScreenOreitation += InsetsForScreenOreitation;
            }

            
            // GetResponse below is synchronous, so initialisation waits for this request, up to
            // the 60000 ms Timeout set below.
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(AppManager.Instance.GameServerSetting.selectServer.url + "/webUrl?urltype=4");
            request.Accept = "*/*";
            request.Headers.Add("locale", "en_US");
            request.AllowAutoRedirect = true;
            request.UserAgent = "http_requester/0.1";
            request.ContentType = "application/json";
            request.Timeout = 60000;
            request.Method = "GET";
            request.CookieContainer = NetManager._cookieContainer;
            string responseStr = string.Empty;
            HttpWebResponse tmpResponse;
            try
            {
                tmpResponse = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                GameLogger.Log("web url request failed " + ex.Message);
                return;
            }
            // Any status other than 200 falls through without loading anything.
            if (tmpResponse.StatusCode == HttpStatusCode.OK)
            {
                Stream stream = tmpResponse.GetResponseStream();
                using (StreamReader sr = new StreamReader(stream))
                {
                    responseStr = sr.ReadToEnd();
                }

                if (string.IsNullOrEmpty(responseStr))
                {
                    return;
                }
                Dictionary<string, object> dict = Json.Deserialize(responseStr) as Dictionary<string, object>;
                Dictionary<string, object> data = new Dictionary<string, object>();
                object dataObj;

                // Expected reply: an object whose "data" object holds a boolean "success" and,
                // when true, a string "url"; the direct casts throw if those keys are absent or of
                // another type.
                if (dict.TryGetValue("data", out dataObj))
                {
                    data = (Dictionary<string, object>)dataObj;
                    bool isSuccess = (bool)data["success"];
                    if(isSuccess)
                    {
                        string url = (string)data["url"];
                        GameLogger.Log("web url received");
                        webView.url = url;
                        webView.Load();
                    }
                }
            }
        }



        protected override void OnShow()
        {
            base.OnShow();
            webView.Show();
        }

        private UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, UniWebViewOrientation orientation)
        {
            // The same insets are returned whatever the orientation.
            return new UniWebViewEdgeInsets(320, 90,95,95);
        }

        void OnEvalJavaScriptFinished(UniWebView webview, string result)
        {
            GameLogger.Log(result);
        }

        bool OnWebViewShouldClose(UniWebView webview)
        {
            // Returning false keeps the web view open when it asks to close, so only OnClose hides
            // it.
            return false;
        }

        void OnLoadComplete(UniWebView webview, bool success, string errormessage)
        {
            // Success flag and error message are concatenated with no separator.
            GameLogger.Log("loading state " + success+ errormessage);
        }

        void OnReceivedMessage(UniWebView webview, UniWebViewMessage message)
        {

        }

        private void OnClose(object sender ,System.EventArgs e)
        {
            this.Hide();
            webView.Hide();
        }
    }
}
