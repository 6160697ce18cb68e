/*
 * Shows one fragment the player owns in the scrolling list: its icon, its scaled size and its
 * count. The icon is colored only while the count is above zero and the fragment is not yet in the
 * activated list. SetMyPieceData binds the fragment info and must run before any click, because
 * the click handler reads that info. A click on a usable fragment records the item's world
 * position in the shared activity model and toggles view 4004. UpdataMyPieceItem lets the owning
 * window refresh the count and color after a server reply without rebinding.
 */
using System.Collections.Generic;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Activity
{
    public class MyPiecesItem : UIWindow
    {
        private Image texture_Piece;
        private UILabel label_Num;
        private MTreasureHuntFragmentInfo mTreasureHuntFragmentInfo;
        /// <summary>
        /// Found on the same Texture_Piece child as the image, so switching it switches the icon
        /// itself between the enabled and gray look.
        /// </summary>
        private BtnColorGrayControl btnColorGrayControl;

        public MyPiecesItem(GameObject go)
        {
            ViewRoot = go;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            texture_Piece = FindChildComponent<Image>("Texture_Piece");
            label_Num = FindChildComponent<UILabel>("Label_Num");
            btnColorGrayControl = FindChildComponent<BtnColorGrayControl>("Texture_Piece");
            AddMouseClickEvent(ViewRoot, OnMyItemClick);
        }

        private void OnMyItemClick(object sender, System.EventArgs e)
        {
            int id = mTreasureHuntFragmentInfo.fragmentId;
            int num = mTreasureHuntFragmentInfo.hasNumbers;
            Vector3 pos = ViewRoot.transform.position;
            // Clicks do nothing when no copies are held or the fragment is already activated, the
            // same cases in which SetMyPieceData grays the icon.
            if (num>0 && !IsActivedItem())
            {
                // The same world position is written to the shared model and passed to the
                // ToggleView call.
                ActivityModelLocator.Singleton.myPiecePos = pos;
                WindowManager.ToggleView(4004,id,pos);
            }
        }

        private bool IsActivedItem()
        {
            List<int> alreadyActivatedIds = ActivityModelLocator.Singleton.HasActivatedFragmentIds;
            bool isAlreadyActived = alreadyActivatedIds.Contains(mTreasureHuntFragmentInfo.fragmentId);
            return isAlreadyActived;
        }

        public void SetMyPieceData(MTreasureHuntFragmentInfo mTreasureHuntFragmentInfo)
        {
            // A null info returns early, leaving the previous binding and display unchanged.
            if (mTreasureHuntFragmentInfo == null)
            {
                return;
            }
            this.mTreasureHuntFragmentInfo = mTreasureHuntFragmentInfo;
            texture_Piece.Source = ResourcePath.GetPieceItemIcon(mTreasureHuntFragmentInfo.fragmentId.ToString());
            Vector3 sizea = ActivityManager.Singleton.GetPuzzleSizeByIndex(mTreasureHuntFragmentInfo.fragmentId);
            // Width and height are the x and y sizes multiplied by z and truncated to int; for
            // example (120, 80, 0.5) gives a 60 by 40 texture.
            texture_Piece.Texture.width = (int)(sizea.x * sizea.z);
            texture_Piece.Texture.height = (int)(sizea.y * sizea.z);
            label_Num.text = mTreasureHuntFragmentInfo.hasNumbers.ToString();
            bool isAlreadyActived = IsActivedItem();
            // The helper takes an enabled flag, hence the negation: gray when the count is zero or
            // less, or when the fragment is already activated.
            bool isGray = mTreasureHuntFragmentInfo.hasNumbers <= 0 || isAlreadyActived;
            GrayMyPieceItem(!isGray);
        }

        public void UpdataMyPieceItem(int pieceId)
        {
            List<MTreasureHuntFragmentInfo> mTreasureHuntFragmentInfos = ActivityModelLocator.Singleton.mTreasureHuntFragmentIds;

            // Acts only when pieceId appears in the model's fragment list. The shown count and
            // gray state are then taken from the info last passed to SetMyPieceData, not from the
            // matched list entry.
            foreach (MTreasureHuntFragmentInfo mTreasureHuntFragmentInfo in mTreasureHuntFragmentInfos)
            {
                if (mTreasureHuntFragmentInfo.fragmentId == pieceId)
                {
                    label_Num.text = this.mTreasureHuntFragmentInfo.hasNumbers.ToString();
                    bool isAlreadyActived = IsActivedItem();
                    bool isGray = this.mTreasureHuntFragmentInfo.hasNumbers <= 0 || isAlreadyActived;
                    GrayMyPieceItem(!isGray);
                    break;
                }
            }
        }

        private void GrayMyPieceItem(bool isEnable)
        {
            btnColorGrayControl.IsEnabled = isEnable;
        }
    }
}
