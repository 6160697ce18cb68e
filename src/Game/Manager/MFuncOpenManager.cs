/*
 * Opens game features from UI requests, checking the Facebook connection flag on
 * PlayerModelLocator first for most of them. Without a connection, friends, free energy and recall
 * all fall back to window 1202, while the wanted feature uses window 1903. Friend listing and the
 * map send network requests instead of opening windows directly. IsFuncClose reads a
 * semicolon-separated list of disabled feature ids from the remote app version.
 */
using System;
using System.Collections.Generic;

using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Manager;

namespace Assets.Scripts.Game.Manager
{
    class FuncOpenManager
    {
        private static FuncOpenManager instance;
        public FuncOpenManager()
        {

        }
        public static FuncOpenManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new FuncOpenManager();
                }
                return instance;
            }
        }

        public void OpenFriends()
        {
            GameLogger.Log("wasConnectedFB    " + PlayerModelLocator.Instance.wasConnectedFB);

            // When connected, no window opens here; the request goes to the server and the list
            // view depends on its reply.
            if (PlayerModelLocator.Instance.wasConnectedFB)
            {
                NetManager.SendMessage(new CSInviteFriendList());
            }
            else
            {
                WindowManager.ToggleView(1202, null);
            }

        }

        public void OpenFreeEnergy()
        {
            GameLogger.Log("wasConnectedFB    " + PlayerModelLocator.Instance.wasConnectedFB);

            if (PlayerModelLocator.Instance.wasConnectedFB)
            {
                WindowManager.ToggleView(2103, null);
            }
            else
            {
                WindowManager.ToggleView(1202, null);
            }
        }
        public void OpenMap()
        {
            // Requests mine and island data, then switches the current scene to 4.
            NetManager.SendMessage(new CSReqDigMineInfo());
            NetManager.SendMessage(new CSIslandInfo());
            SceneManager.Instance.CurrentScene=4;
        }

        /// <summary>
        /// Checks run in order: connection, then a positive wanted count, then at least one in-game
        /// friend other than the target, then two confirmation dialogs.
        /// </summary>
        public void OpenWanted(string targetName,string targetId)
        {
            if(!PlayerModelLocator.Instance.wasConnectedFB)
            {
                WindowManager.ToggleView(1903, null);
                return;
            }
            if(PlayerModelLocator.Instance.wanted<=0)
            {
                WindowManager.ToggleView(1904, null);
                return;
            }
            // GetFriendInGame returns a fresh list, so removing the target below does not change
            // the stored data.
            List<FaceBookPlayerData> FriendsList = FriendManager.Singleton.GetFriendInGame();
            if (FriendsList == null || FriendsList.Count <= 0)
            {
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.badRank, "noHaveFriendTip"));
                return;
            }
            int i=0,j=FriendsList.Count;
            for(;i<j;i++)
            {
                // Removes the first friend whose name, not id, matches the target. Friends [A, B]
                // with target A leaves [B]; friends [A] alone leaves an empty list and the
                // add-friend tip.
                if(FriendsList[i].name==targetName)
                {
                    FriendsList.RemoveAt(i);
                    break;
                }
            }
            if(FriendsList.Count<=0)
            {
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.badRank, "pleaseAddFriendTip"));
                return;
            }
            string showStr=Lang.GetValue(MoudleName.badRank, "requestAttackTip",targetName)+"\n"+Lang.GetValue(MoudleName.badRank, "callFiveFriendTip");
            // The first dialog offers use or cancel; only on use does a second yes-only dialog
            // appear, and only its confirmation opens window 1902 with the target id and filtered
            // friend list.
            TipManager.Instance.GameAlert(-1, showStr, true, isOk =>
             {
                 if (isOk)
                 {
                     TipManager.Instance.GameAlert(-1, Lang.GetValue(MoudleName.badRank, "recallFriendTip", targetName), false, (isCommit) =>
                     {
                         if (isCommit)
                         {
                             WindowManager.ToggleView(1902, new object[] { targetId, FriendsList });
                         }
                     }, Lang.GetValue(MoudleName.common, "yes"), null);
                 }
             }, Lang.GetValue(MoudleName.badRank, "nowUse"), Lang.GetValue(MoudleName.common, "cancel"));
        }

        public void OpenRecallFriend()
        {
            if (PlayerModelLocator.Instance.wasConnectedFB)
            {
                WindowManager.ToggleView(2104, null);
            }
            else
            {
                WindowManager.ToggleView(1202, null);
            }
        }
        //检查功能是否被关闭
        public bool IsFuncClose(int funcId)
        {
            // Ids are compared as strings. For "12;;71" the split gives "12", "" and "71"; the
            // empty entry is skipped and funcId 71 returns true, while an empty setting returns
            // false at once.
            string closeFuncStr = AppManager.Instance.RemoteVersion.AppVersion.closeFuncIds;
            if (closeFuncStr == string.Empty)
            {
                return false;
            }
            var closeArry = closeFuncStr.Split(';');
            if (closeArry == null || closeArry.Length == 0)
            {
                return false;
            }
            foreach (string id in closeArry)
            {
                if (id != string.Empty)
                {
                    if (funcId.ToString() == id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

    }

    public class FuncType
    {
        public const int fiveStar=71;
    }
}
