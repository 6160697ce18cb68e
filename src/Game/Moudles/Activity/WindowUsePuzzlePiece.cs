/*
 * Shows a small popup for a single puzzle piece, where the player can use the piece or share it.
 * The caller passes the piece id and a screen position as Data. OnData stores them, and OnShow
 * moves the content panel to that position. Use sends the piece id to the server in a
 * CSUseFragment message. Share stores the id on the shared activity model and then opens the
 * friend-list window. Clicking the blocking sprite closes the popup.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using System;
using UnityEngine;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Manager;

namespace Assets.Scripts.Game.Moudles.Activity
{
    public class WindowUsePuzzlePiece : UIWindow
    {
        Transform trans_Content;
        int pieceId;
        Vector3 posVector3;

        UILabel label_Use;
        UILabel label_Share;

        public WindowUsePuzzlePiece()
        {

        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            label_Share = FindChildComponent<UILabel>("Label_Share");
            label_Share.text = Lang.GetValue(MoudleName.activity, "puzzleShare");

            label_Use = FindChildComponent<UILabel>("Label_Use");
            label_Use.text = Lang.GetValue(MoudleName.activity, "puzzleUse");

            trans_Content = FindChildComponent<Transform>("Trans_Content");

            AddChildMouseClickEvent("IconButton_Use", OnUse);
            AddChildMouseClickEvent("IconButton_Share", OnShare);
            AddChildMouseClickEvent("Sprite_Block", OnClose);
        }

        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }

        protected override void OnData()
        {
            base.OnData();
            if (Data == null)
                return;

            // Data must be an object array. Element 0 is converted to the int piece id, and
            // element 1 must be a boxed Vector3.
            object[] datas = Data as object[];
            object engergyNO = datas[0];
            object obj = datas[1];

            posVector3 = (Vector3)obj;
            pieceId = Convert.ToInt32(engergyNO);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // The world position is applied after a delay of 0.005 seconds, not immediately inside
            // OnShow.
            GameUtils.DelayExcute(0.005f, () =>
            {
                trans_Content.position = posVector3;
            });
        }

        void OnUse(object sender, EventArgs e)
        {
            CSUseFragment cs = new CSUseFragment();
            cs.fragmentId = pieceId;
            NetManager.SendMessage(cs);
            Hide();
        }

        /// <summary>
        /// The popup hides before the piece id is written to ActivityModelLocator.sharePieceId.
        /// That value is set before the friend-list window is toggled open.
        /// </summary>
        void OnShare(object sender, EventArgs e)
        {
            Hide();
            Message.ModelLocator.ActivityModelLocator.Singleton.sharePieceId = pieceId;
            GameLogger.Log("sharePieceId=" + pieceId);
            Core.World.WindowManager.ToggleView((int)Core.World.WindowEnum.WindowPuzzleFriendList);
        }
    }
}
