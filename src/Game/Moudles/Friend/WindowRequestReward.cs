/*
 * Window for sending energy requests to out-of-game friends through the FaceBook app request
 * dialog and reporting each sent group of ids to the server. The friend list is fetched once at
 * init. Each show marks every friend as chosen, drops those already in the server's invited list
 * and fills the progress bar. The search box filters the same data objects, so choices survive
 * filtering, and the select-all box and row clicks keep each other in step. Requesting gathers the
 * chosen ids and names and sends them in dialogs of up to 50 ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Core.Utils;
using UnityEngine;
using Assets.Scripts.Core.Utils.Text;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;

namespace Assets.Scripts.Game.Moudles.Friend
{
    class WindowRequestReward : TweenWindow
    {
        UISlider energySlider;
        UIInput searchInput;
        UIMoveList list;
        SelectBox allSelectBox;
        UILabel progressLabel;
        SimpleButton requestBtn;
        string[] ids;
        bool isSelectAll = false;
        /// <summary>
        /// Offset into listName of the batch currently in the dialog; the success callback uses it
        /// to pair names with the returned ids.
        /// </summary>
        int batchStart = 0;

        FriendTemplate ft;


        /// <summary>
        /// Filled once in OnInitComponents and trimmed in place by OnShow, so friends removed on
        /// one show stay removed on later shows.
        /// </summary>
        List<FaceBookPlayerData> fb;
        /// <summary>
        /// Rows currently shown, either fb itself or a filtered list holding the same objects.
        /// </summary>
        List<FaceBookPlayerData> showList;
        List<string> listData;
        List<string> listName;

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            UILabel allSelectLabel = FindChildComponent<UILabel>("Label_AllSelect");
            UILabel energyLabel = FindChildComponent<UILabel>("Label_Request");
            UILabel DescLabel = FindChildComponent<UILabel>("Label_Desc");
            progressLabel = FindChildComponent<UILabel>("ProgressLabel");
            UILabel moreLabel = FindChildComponent<UILabel>("MoreLabel");

            energySlider = FindChildComponent<UISlider>("Slider_Progress");
            searchInput = FindChildComponent<UIInput>("Input_Search");
            searchInput.onChange.Add(new EventDelegate(InputChange));
            list = FindChildComponent<UIMoveList>("List");
            list.onChange += OnListSelect;
            allSelectBox = FindChildComponent<SelectBox>("SelectBox_All");
            requestBtn = FindChildComponent<SimpleButton>("ToggleButton_Request");

            // Template values fill the description text and also set every friend's energy in
            // OnShow.
            ft = FriendManager.Singleton.OnGetFriendBaseInfo();
            DescLabel.text = string.Format(Lang.GetValue(MoudleName.friend, "inviteDes"), ft.requestAllFriends, ft.requestSuccess);
            moreLabel.text = "+"+ ft.requestAllFriends;

            AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(requestBtn.gameObject, OnRequest);
            UIView.AddMouseClickEvent(allSelectBox.gameObject, OnAllSelectBoxHandler);

                fb = FriendManager.Singleton.GetFriendOutGame();


        }

        private void InputChange()
        {
         
                if (fb == null || fb.Count == 0)
                        {
                            return;
                        }
                        string tempStr = searchInput.value;
                       
                        // Filtering is a case-sensitive substring match on the name, so "abc"
                        // matches "xabcx" but not "ABC"; an empty box shows the full list again.
                        if (!string.IsNullOrEmpty(tempStr))
                        {  
                            showList = new List<FaceBookPlayerData>();
                       
                            foreach (FaceBookPlayerData item in fb)
                            {
                                if(item.name.Contains(tempStr))
                                {
                                    
                                    showList.Add(item);
                                }
                            }
                            
                        }
                        else
                        {
                            showList = fb;
                        }
                        list.SetDataProvider<UIRequestRewardItem, FaceBookPlayerData>(showList);
          
        }
     

        protected override void OnShow()
        {
            base.OnShow();
           
                if (fb == null || fb.Count == 0)
                {
                    isSelectAll = false;
                    allSelectBox.IsSelect = isSelectAll;
                    return;
                }

                // Stays empty when no Data is passed, so nothing is removed and the bar reads 0.
                List<string> friendIds = new List<string>();

                if (Data != null)
                {
                    friendIds = (Data as SCInviteFriendList).friendIds;

                    foreach (string item2 in friendIds)
                    {
                        GameLogger.Log("======item======" + item2);
                    }
                }

                // Every friend starts chosen with the template's success energy. Entries whose
                // name is in friendIds are removed, and i steps back so the element shifted into
                // slot i is not skipped.
                for (int i = 0; i < fb.Count; i++)
                {
                    FaceBookPlayerData fbp = fb[i];
                    fbp.isChoose = true;
                    fbp.enery = ft.requestSuccess;
                    if (friendIds != null && friendIds.Contains(fbp.name))
                    {
                        GameLogger.Log("fbp.name" + fbp.name + " i =" + i);

                        fb.RemoveAt(i);
                        i--;
                    }

                }
         
                GameLogger.Log("friendIds.Count " + friendIds.Count);
                GameLogger.Log("fb.Count " + fb.Count);
                // Ratio of invited friends to all friends, capped at 1. With 3 already invited and
                // 7 left, the bar is 3/10 = 0.3 and the label reads "3/10".
                float tempNum = (float)Math.Min(1, (float)friendIds.Count / (fb.Count + friendIds.Count));
                energySlider.value = tempNum;
                progressLabel.text = friendIds.Count + "/" + (fb.Count + friendIds.Count);
                showList = fb;

                // Select-all is shown checked only when there are rows, matching the all-true
                // flags set above.
                if (showList != null && showList.Count > 0)
                {
                    list.SetDataProvider<UIRequestRewardItem, FaceBookPlayerData>(showList);
                    isSelectAll = true;
                    allSelectBox.IsSelect = isSelectAll;
                }
            

        }

        void OnAllSelectBoxHandler(object sender, EventArgs e)
        {
            // The box toggles even with no rows; when there are rows, every shown item's flag
            // takes the new state and its row is redrawn.
            isSelectAll = !isSelectAll;
            allSelectBox.IsSelect = isSelectAll;

            if (showList == null || showList.Count == 0)
            {
                return;
            }

            for (int i = 0; i < showList.Count; i++)
            {
                FaceBookPlayerData playerData = showList[i];
                playerData.isChoose = isSelectAll;
                list.UpdateData(playerData, i, false);
            }
        }

        void OnListSelect()
        {
            if (showList == null || showList.Count == 0)
            {
                return;
            }
            // An unchosen row always clears select-all; a chosen one sets it only when no shown
            // row is left unchosen.
            FaceBookPlayerData playerData = list.SelectedData as FaceBookPlayerData;
            if (!playerData.isChoose)
            {
                isSelectAll = false;
                allSelectBox.IsSelect = isSelectAll;
                return;
            }


            List<FaceBookPlayerData> lists = showList.FindAll(s => !s.isChoose);
            isSelectAll = lists.Count == 0;
            allSelectBox.IsSelect = isSelectAll;
        }

        void OnRequest(object sender, EventArgs e)
        {
            if (GameUtils.isFastDoubleClick(2000))//2秒点击一次
            {
                return;
            }

            if (showList == null || showList.Count == 0)
            {

                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.friend, "inviteFBNo"));
                return;
            }
            // Only chosen rows go out. Ids and names are added in the same order, so index k of
            // one matches index k of the other, which the per-batch name lookup relies on.
            listData = new List<string>();
            listData.Clear();

            listName = new List<string>();
            listName.Clear();

            foreach (FaceBookPlayerData playerData in showList)
            {
                if (playerData.isChoose)
                {
                    listData.Add(playerData.id);
                    listName.Add(playerData.name);
                    GameLogger.Log("==playerData.id==" + playerData.id + " ==playerData.name==" + playerData.name);
                }
            }
          
            if (listData.Count == 0)
            {
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.friend, "inviteFBChoose"));
                return;
            }

            // Runs after the last batch is reported: it closes the window and asks the server for
            // the updated invited list.
            Action endBack = () =>
            {
                Hide();
                NetManager.SendMessage(new CSInviteFriendList());
            };
            batchStart = 0;


            // Example with 120 chosen: ids 0-49 go first, then SendBatch(50) sends 50-99, and
            // SendBatch(100) sends 100-119 as the last batch, which then runs endBack. With 50 or
            // fewer ids, a single dialog is the last batch.
            if (listData.Count > 50)
            {
                Action back = () =>
                {
                    // Everything from index 50 onward goes out in batches of at most 50, each
                    // sent from the previous batch's success callback.
                    SendBatch(50, endBack);
                };
                List<string> list = listData.GetRange(0, 50);
                OnInvite(list, false, back);
               
              }
              else
              {
                  OnInvite(listData, true, endBack);
              }
            
        }

        void OnInvite(List<string> list, bool islastSend, Action callback)
        {
            // Runs only when the dialog result carries a non-empty "to" value; otherwise the batch
            // chain stops here and endBack never runs.
            Action<string> inviteFaceBookCallBack = (data) =>
            {
                if (string.IsNullOrEmpty(data))
                {
                    return;
                }

                string[] sArray = data.Split(',');
                GameLogger.Log("sArray count " + sArray.Length);
                CSInviteFriend m = new CSInviteFriend();
                // all is set only on the last batch and only while select-all is checked.
                if (isSelectAll)
                {
                    if (islastSend)
                    {
                        m.all = 1;
                    }
                }
                m.thridUUID.AddRange(sArray.ToList());
                // Names are taken from listName starting at the current batch's offset, by the
                // count returned.
                m.thridName.AddRange(listName.GetRange(batchStart, sArray.Length));
                NetManager.SendMessage(m);
                if(callback!=null)
                {
                    callback();
                }

            };

            FaceBookManager.Singleton.FBAppRequest(Lang.GetValue(MoudleName.friend, "inviteFBTitle"), Lang.GetValue(MoudleName.friend, "inviteFBDes"), list, (state, result) =>
            {
                // Any state other than 1 shows the failure bubble and ends the chain without
                // reporting to the server.
                if (state != 1)
                {
                    BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.friend, "inviteFBFail"));
                    return;
                }
                // The result JSON is read as a dictionary, and its "to" value is the
                // comma-separated id list handed to the callback above.
                Dictionary<string, object> dictdata = (Dictionary<string, object>)Json.Deserialize(result);
                GameLogger.Log("======ss======" + dictdata["to"]);
                GameLogger.Log("======request======" + dictdata["request"]);
                if (dictdata["to"] != null)
                {
                    inviteFaceBookCallBack((string)dictdata["to"]);
                }

       
            });
        }

        private void SendBatch(int start, Action endBack)
        {
            batchStart = start;
            // count is whatever remains, up to 50. Reaching the end of the list makes this the
            // last batch, so endBack runs; otherwise the next call starts at start + count.
            int count = Math.Min(50, listData.Count - start);
            List<string> batch = listData.GetRange(start, count);
            if (start + count >= listData.Count)
            {
                OnInvite(batch, true, endBack);
            }
            else
            {
                OnInvite(batch, false, () => SendBatch(start + count, endBack));
            }
        }

        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }

    }

} 
