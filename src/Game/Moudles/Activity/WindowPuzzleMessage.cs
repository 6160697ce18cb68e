/*
 * Lists the treasure-hunt messages the player has received, or shows an empty-state panel when
 * there are none. OnShow sends CSTreasureMessage and hides all three content roots. UpdateList
 * runs once the show tween completes and again whenever SCActivateFragmeng is received, reading
 * MTreasureHuntMessageInfos from ActivityModelLocator each time. The subscription made at
 * initialization is removed in OnDestroy.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Activity
{
    public class WindowPuzzleMessage : TweenWindow
    {
        UIMoveList list;
        GameObject noHaveRoot;
        GameObject normalRoot;
        UILabel tipLabel;
        UISprite facebookSprite;
        internal static bool needPlayItemAnim = false;

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            list = FindChildComponent<UIMoveList>("List");
            noHaveRoot = FindChild("NoHaveRoot");
            normalRoot = FindChild("NormalRoot");
            tipLabel = FindChildComponent<UILabel>("Label_Tip");
            tipLabel.text = string.Empty;
            facebookSprite = FindChildComponent<UISprite>("Sprite_FaceBook");
            AddChildMouseClickEvent("IconButton_Close", OnClose);
            NotificationManager.Instance.Subscribe("SCActivateFragmeng", SCActivateFragmeng);
        }

        void SCActivateFragmeng(MessageObject eb)
        {
            UpdateList();
        }

        protected override void OnShow()
        {
            base.OnShow();
            Net.NetManager.SendMessage(new CSTreasureMessage());
            // With all roots hidden the window stays blank until UpdateList picks a panel after
            // the show tween.
            list.gameObject.SetActive(false);
            noHaveRoot.SetActive(false);
            normalRoot.SetActive(false);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            NotificationManager.Instance.UnSubscribe("SCActivateFragmeng", SCActivateFragmeng);
        }

        protected override void ShowComlete()
        {
            base.ShowComlete();
            UpdateList();
        }

        void UpdateList()
        {
            // The empty panel is chosen only when the message list exists and has no entries; a
            // null list falls through to the else branch and is handed to the list as it is.
            if (ActivityModelLocator.Singleton.MTreasureHuntMessageInfos != null && ActivityModelLocator.Singleton.MTreasureHuntMessageInfos.Count <= 0)
            {
                noHaveRoot.SetActive(true);
                normalRoot.SetActive(false);
                // When wasConnectedFB is false, Sprite_FaceBook is shown and the tip uses
                // puzzleMsgTip2; otherwise the sprite is hidden and the tip uses puzzleMsgTip1.
                facebookSprite.gameObject.SetActive(!PlayerModelLocator.Instance.wasConnectedFB);
                tipLabel.text = !PlayerModelLocator.Instance.wasConnectedFB ? Lang.GetValue(MoudleName.activity, "puzzleMsgTip2") : Lang.GetValue(MoudleName.activity, "puzzleMsgTip1");
            }
            else
            {
                noHaveRoot.SetActive(false);
                normalRoot.SetActive(true);
                // The list object has to be re-enabled here because OnShow turned it off; the
                // empty branch leaves it off.
                list.gameObject.SetActive(true);
                list.SetDataProvider<UIPuzzleMsgItem, MTreasureHuntMessageInfo>(ActivityModelLocator.Singleton.MTreasureHuntMessageInfos, -1);
            }
        }
        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }

        class UIPuzzleMsgItem : ListItem
        {
            TweenPosition tweenPosition;

            UILabel timeLabel;
            UILabel descLabel;

            public UIPuzzleMsgItem()
            {
                Load("Activity/UIPuzzleMessageItem");
            }

            protected override void OnInitComponents()
            {
                base.OnInitComponents();
                timeLabel = FindChildComponent<UILabel>("Label_Time");
                descLabel = FindChildComponent<UILabel>("Label_Desc");
            }

            /// <summary>
            /// Each row shows a relative time from TimeUtils.GetSendMsgState and a friendGiveDes
            /// sentence. The sender's name and the fragment id are wrapped in their own NGUI color
            /// tags, and the whole text sits inside an outer one.
            /// </summary>
            protected override void OnData()
            {
                base.OnData();
                MTreasureHuntMessageInfo data = Data as MTreasureHuntMessageInfo;
                timeLabel.text = TimeUtils.GetSendMsgState(data.time);
                descLabel.text = string.Format("[{0}]{1}[-]", "6D411BFF", Lang.GetValue(MoudleName.activity, "friendGiveDes", string.Format("[{0}]{1}[-]", "bb5604", data.name), string.Format("[{0}]{1}[-]", "bb5604", data.fragmentId)));
            }


        }

    }
}
