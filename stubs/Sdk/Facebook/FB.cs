// Stand-in for the Facebook SDK for Unity (Facebook.Unity.FB): sign-in, Graph, app requests and feed share, with no network.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>
    /// The Facebook entry points the game calls. Init answers at once; a login signs in the user id
    /// given in TestUserId (none given: the login is cancelled); Graph answers that user and the
    /// friends given in TestFriends and TestInvitableFriends; app requests to named friends are sent while signed in; shares answer cancelled.
    /// </summary>
    public static class FB
    {
        /// <summary>
        /// The Facebook user id the player signs in as; set by whoever starts the player (or a
        /// test). Empty: every login is cancelled.
        /// </summary>
        public static string TestUserId = string.Empty;

        /// <summary>
        /// Facebook ids of the user's friends who play (Graph /me/friends) and of friends to invite
        /// (/me/invitable_friends); set by whoever starts the player (or a test). Empty: none.
        /// </summary>
        public static List<string> TestFriends = new List<string>();

        public static List<string> TestInvitableFriends = new List<string>();

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        /// <summary>
        /// Marks the SDK initialised and calls onInitComplete at once.
        /// </summary>
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            Debug.Log("[FB] init");
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        /// <summary>
        /// Signs in as TestUserId with an access token made from that id, or answers cancelled when
        /// no user id is given.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            FacebookResult result;
            if (string.IsNullOrEmpty(TestUserId))
            {
                AccessToken.CurrentAccessToken = null;
                result = FacebookResult.MakeCancelled();
                Debug.Log("[FB] login cancelled: no user id given");
            }
            else
            {
                AccessToken.CurrentAccessToken = new AccessToken("fbtoken-" + TestUserId, TestUserId);
                var dict = new Dictionary<string, object>();
                dict["user_id"] = TestUserId;
                dict["access_token"] = AccessToken.CurrentAccessToken.TokenString;
                result = new FacebookResult(null, "{\"user_id\":\"" + TestUserId + "\",\"access_token\":\"" + AccessToken.CurrentAccessToken.TokenString + "\"}", dict, false);
                Debug.Log("[FB] logged in as " + TestUserId);
            }
            if (callback != null)
            {
                callback(result);
            }
        }

        /// <summary>
        /// Drops the signed-in access token.
        /// </summary>
        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
            Debug.Log("[FB] logged out");
        }

        /// <summary>
        /// A Graph query: /me answers the user given in TestUserId, its id and a name; /me/friends
        /// and /me/invitable_friends answer "data", a list of TestFriends or TestInvitableFriends
        /// with their names; any other query an empty list. No picture.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            Debug.Log("[FB] graph " + method + " " + query);
            string path = query.Split('?')[0];
            Dictionary<string, object> dict;
            if (path == "/me" && !string.IsNullOrEmpty(TestUserId))
            {
                dict = User(TestUserId);
            }
            else
            {
                List<string> ids = path == "/me/friends" ? TestFriends : path == "/me/invitable_friends" ? TestInvitableFriends : new List<string>();
                dict = new Dictionary<string, object>();
                dict["data"] = ids.ConvertAll(id => (object)User(id));
            }
            if (callback != null)
            {
                callback(new FacebookResult(null, JsonSerializer.Serialize(dict), dict, false));
            }
        }

        /// <summary>
        /// A Facebook user as Graph gives it: its id and the name it goes by here, "User" and the id.
        /// </summary>
        private static Dictionary<string, object> User(string id)
        {
            var user = new Dictionary<string, object>();
            user["id"] = id;
            user["name"] = "User " + id;
            return user;
        }

        /// <summary>
        /// An app request to friends. Signed in and with the recipients named, it is sent: the
        /// answer holds a request id and "to", the recipients' ids joined by commas. Otherwise (the
        /// user would have to pick friends from the dialog, and there are none) it answers
        /// cancelled.
        /// </summary>
        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            List<string> recipients = new List<string>();
            if (to != null)
            {
                foreach (string id in to)
                {
                    if (!string.IsNullOrEmpty(id))
                    {
                        recipients.Add(id);
                    }
                }
            }
            FacebookResult result;
            if (!IsLoggedIn || recipients.Count == 0)
            {
                Debug.Log("[FB] app request cancelled: " + title);
                result = FacebookResult.MakeCancelled();
            }
            else
            {
                string request = (++requestCount).ToString();
                string joined = string.Join(",", recipients);
                var dict = new Dictionary<string, object>();
                dict["request"] = request;
                dict["to"] = joined;
                Debug.Log("[FB] app request sent to " + joined + ": " + title);
                result = new FacebookResult(null, "{\"request\":\"" + request + "\",\"to\":\"" + joined + "\"}", dict, false);
            }
            if (callback != null)
            {
                callback(result);
            }
        }

        private static int requestCount;

        /// <summary>
        /// A feed share: answers cancelled.
        /// </summary>
        public static void FeedShare(string toId = "", Uri link = null, string linkName = "", string linkCaption = "", string linkDescription = "", Uri picture = null, string mediaSource = "", FacebookDelegate<IShareResult> callback = null)
        {
            Debug.Log("[FB] share cancelled: " + linkName);
            if (callback != null)
            {
                callback(FacebookResult.MakeCancelled());
            }
        }
    }
}
