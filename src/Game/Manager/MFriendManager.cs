/*
 * Manages friend data and friend avatars for a Facebook-connected player, and reacts to two invite
 * notifications by opening windows. Friend lists are read from JSON strings stored in PlayerPrefs
 * and parsed on each call into FaceBookPlayerData lists, which IsFriend searches. ShowCharIcon
 * decides per UI image whether to show a local head icon, a cached texture or a picture fetched
 * through LoadFaceBookHeadImgByID. Two dictionaries are shared across these calls: one caches
 * fetched textures by user id, the other records which user id each image last asked for, so late
 * downloads never overwrite a newer request.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.Utils.Text;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.Moudles.Login;
using Assets.Scripts.Game.Manager;
using Facebook.Unity;
using UnityEngine;

namespace Assets.Scripts.Game.Manager
{
    /// <summary>
    /// Used as a lazily created singleton; the constructor registers the notification handlers, so
    /// each new instance adds its own subscriptions.
    /// </summary>
    class FriendManager:BaseManager
    {
        public const int DefultIcon = 1;
        private static FriendManager instance;
        public List<MFriendInfo> mfriendList;

        /// <summary>
        /// Maps a UI image's instance id to the user id it is currently waiting to show; download
        /// callbacks compare against it before applying a texture.
        /// </summary>
        private Dictionary<int,string> loadDict = new Dictionary<int, string>();
        /// <summary>
        /// Texture cache keyed by user id, filled only by successful Graph API loads and emptied by
        /// Reset.
        /// </summary>
        private Dictionary<string, Texture> imgPoolDic = new Dictionary<string, Texture>();
        public string friendListOutGameData
        {
            get { return PlayerPrefs.GetString("friendListOutGameData", string.Empty); }
            set
            {
                // Empty or null values are ignored, so assigning an empty string cannot clear the
                // stored list; the getter then keeps returning the previous JSON.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                PlayerPrefs.SetString("friendListOutGameData", value);
            }

        }

        public string friendListInGameData
        {
            get { return PlayerPrefs.GetString("friendListInGameData", string.Empty); }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                PlayerPrefs.SetString("friendListInGameData", value);
            }
        }
        public FriendManager()
        {
            NotificationManager.Instance.Subscribe(NotificationType.SCINVITE_THEREWARD, OnSCInviteTheReward);
            NotificationManager.Instance.Subscribe(NotificationType.SCINVITE_FRIENDLIST, OnSCInviteFriendList);

        }
        public static FriendManager Singleton
        {
            get
            {
                if(instance==null)
                {
                    instance=new FriendManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Drops cached textures and replaces the static instance, so later Singleton calls get a
        /// fresh object with empty dictionaries.
        /// </summary>
        public override void Reset()
        {
            if (imgPoolDic != null)
            {
                imgPoolDic.Clear();
            }
            if(instance!=null)
            {
                instance = null;
            }
            instance = new FriendManager();
        }

        public FriendTemplate OnGetFriendBaseInfo()
        {
            InitFriend m_cf = TemplateManager.GetTemplate<InitFriend>();
            // Indexing the first entry means the template must hold at least one friend template,
            // or this throws.
            return m_cf.friendTemplate[0];
        }


        //检查是不是SDK获取到的朋友
        public bool IsFriend(string userId)
        {
            // Parses the stored in-game list on each call; a missing list or a null "data" entry
            // yields null, which counts as not a friend.
            List<FaceBookPlayerData> facebookList = GetFriendInGame();
            if(facebookList==null)
            {
                return false;
            }
            if(!string.IsNullOrEmpty(userId))
            {
                foreach(FaceBookPlayerData data in facebookList)
                {
                    if(data.id==userId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Three cases: the player's own Facebook picture, another user's picture with a local icon
        /// shown first, or only the local icon. The instance id of the image keys the
        /// pending-request record, so reused list cells never show a stale face.
        /// </summary>
        public void ShowCharIcon(Image image, int icon, string userId = "",bool isMySelf=false)
        {
            GameLogger.Log("   userid "+ userId + "  icon "+icon);
            bool wasConnectedFB = PlayerModelLocator.Instance.wasConnectedFB;
            bool isCarrierData = AppManager.IsCarrierData;
            int instanceId = image.GetInstanceID();
            if(isMySelf && wasConnectedFB !=false)
            {
               // Clearing the pending entry makes any in-flight download for another user ignore
               // this image.
               if(loadDict.ContainsKey(instanceId))
               {
                   loadDict.Remove(instanceId);
               }
                UITexture _uiTexture = image.Texture;
                if (imgPoolDic.ContainsKey(LoginController.Instance.FBUserId))
                {
                    _uiTexture.mainTexture = imgPoolDic[LoginController.Instance.FBUserId];
                }
                else
                {
                    // Unlike the friend branch, this callback does not check loadDict, so it
                    // applies the texture whenever the load succeeds.
                    LoadFaceBookHeadImgByID(LoginController.Instance.FBUserId, (succ, text, resultId) =>
                    {
                        if (succ)
                        {
                            if (text)
                            {
                                _uiTexture.mainTexture = text;
                            }
                        }
                    }
                        );
                }
            }
            else if(string.IsNullOrEmpty(userId)==false && !isCarrierData)
            {
                if(loadDict.ContainsKey(instanceId))
                {
                    // The same image already asked for this user, so nothing is redone; the
                    // earlier cached texture or download still applies.
                    if(loadDict[instanceId]==userId )
                    {
                        return;
                    }
                    else
                    {
                        loadDict[instanceId] = userId;
                    }
                }
                else
                {
                    loadDict.Add(instanceId, userId);
                }
                UITexture uiTexture = image.Texture;
                if (imgPoolDic.ContainsKey(userId))
                {
                    uiTexture.mainTexture = imgPoolDic[userId];
                }
                else
                {
                    // The local icon is set before any download so the image is never blank while
                    // the picture loads or if it fails.
                    image.Source = ResourcePath.GetCharHeadIcon(icon.ToString());
                    // Ids equal to "-1" or containing "pk" are never sent to the Graph API; they
                    // keep the local icon.
                    if (userId == "-1" || userId.IndexOf("pk")!=-1)
                    {
                        return;
                    }
                    LoadFaceBookHeadImgByID(userId, (succ, text, resultId) =>
                    {
                        if (succ)
                        {
                            if (text)
                            {
                                // Applies the texture only if the image is still waiting for this
                                // same user. For example, image 42 requests "A", then "B" before A
                                // arrives: loadDict[42] is "B", so A's result is dropped.
                                if (loadDict.ContainsKey(instanceId) && loadDict[instanceId] == resultId) 
                                {
                                    uiTexture.mainTexture = text;
                                }
                            }
                        }
                    }
                        );
                }
            }
            else
            {
                // Removing the entry cancels any pending download for this image, so the local
                // icon stays.
                if (loadDict.ContainsKey(instanceId))
                {
                    loadDict.Remove(instanceId);
                }
                image.Source = ResourcePath.GetCharHeadIcon(icon.ToString());
            }
        }

        public void LoadFaceBookHeadImgByID(string userID, Action<bool, Texture, string> callback = null)
        {
            // For user "123" the query becomes "/123/picture?width=128&height=128".
            string query = string.Format("/{0}/picture", userID);
            query += "?width=128&height=128";
            GameLogger.Log("== query =="+ query);
            // The Graph request is wrapped in a delegate and handed to FaceBookManager.isFBinit
            // instead of being sent directly.
            Action loadCallback=delegate
            {
                FB.API(query, HttpMethod.GET, delegate (IGraphResult result)
                {
                    bool succ=true;
                    if (result.Error != null)
                    {
                        GameLogger.Log(result.Error + ": for friend " + userID);
                        succ=false;
                    }
                    if (result.Texture == null)
                    {
                        GameLogger.Log("LoadFriendImg: No Texture returned");
                        succ=false;
                    }
                    // Success requires both no error and a texture; only then is the texture
                    // cached, though the callback still receives whatever texture came back.
                    if(succ==true)
                    {
                        imgPoolDic[userID] = result.Texture;
                    }
                    if(callback!=null)
                    {
                        callback(succ,result.Texture,userID);
                    }
                });
            };
            FaceBookManager.Singleton.isFBinit(loadCallback);
        }

        private void OnSCInviteFriendList(MessageObject eb)
        {
            GameLogger.Log("====OnSCInviteFriendList===");
            // Sends red tip 8 before opening window 2101 with the message payload.
            RedTipsManager.Singleton.SendRedTipsMessage(8);
            WindowManager.ShowWindow(2101, eb.MsgValue);

        }
        private void OnSCInviteTheReward(MessageObject eb)
        {
            // While window 2301 is open the reward notification is ignored entirely.
            if(WindowManager.IsOpen(2301))
            {
                return;
            }
            GameLogger.Log("====OnSCInviteTheReward===");
            WindowManager.ToggleView(2102, eb.MsgValue);

        }

        public List<FaceBookPlayerData> GetFriendOutGame()
        {
            List<FaceBookPlayerData> dataArr = new List<FaceBookPlayerData>();
            if (string.IsNullOrEmpty(friendListOutGameData))
            {
                GameLogger.Log("  friendList  Out  is  null");
                return null;
            }
            GameLogger.Log("====friendListOutGameData==="+ friendListOutGameData);
            // The stored JSON must be an object whose "data" field is an array of objects with
            // string "id" and "name"; other shapes fail the casts.
            Dictionary<string, object> dic = (Dictionary<string, object>)Json.Deserialize(friendListOutGameData);
            GameLogger.Log("====dic[data]===" + dic["data"]);
            if (dic["data"] == null)
            {
                return null;
            }
            List<object> data = (List<object>)dic["data"];
            GameLogger.Log("====list==="+ data);
            
            FaceBookPlayerData tpeData;
            foreach(object mData in data)
            {
                Dictionary<string, object> objData = (Dictionary<string, object>)mData;
                GameLogger.Log("object.id"+ objData["id"] + "object.name"+objData["name"]);
                // Only id and name are filled; the other fields keep their defaults.
                tpeData = new FaceBookPlayerData();
                tpeData.id = (string) objData["id"];
                tpeData.name = (string) objData["name"];
                dataArr.Add(tpeData);
            }
            return dataArr;
        }

        public List<FaceBookPlayerData> GetFriendInGame()
        {
            // Same parsing as the out-of-game list but from the in-game key; returns a new list
            // each call, so callers may modify it freely.
            List<FaceBookPlayerData> dataArr = new List<FaceBookPlayerData>();
            if (string.IsNullOrEmpty(friendListInGameData))
            {
                GameLogger.Log("  friendList In   is  null");
                return null;
            }
            Dictionary<string, object> dic = (Dictionary<string, object>)Json.Deserialize(friendListInGameData);
            GameLogger.Log("====dic[data]===" + dic["data"]);
            if (dic["data"] == null)
            {
                return null;
            }
            List<object> data = (List<object>)dic["data"];
            GameLogger.Log("====list===" + data);

            FaceBookPlayerData tpeData;
            foreach (object mData in data)
            {
                Dictionary<string, object> objData = (Dictionary<string, object>)mData;
                GameLogger.Log("object.id" + objData["id"] + "object.name" + objData["name"]);
                tpeData = new FaceBookPlayerData();
                tpeData.id = (string)objData["id"];
                tpeData.name = (string)objData["name"];
                dataArr.Add(tpeData);
            }
            return dataArr;

        }
    }

    /// <summary>
    /// Plain record for one friend; the parsers here set id and name only.
    /// </summary>
    public class FaceBookPlayerData
    {
        public string id;
        public string name;
        public bool isChoose;
        public int enery;
        public bool isvip;
    }
}
