/*
 * Represents one slot of the puzzle board. SetPanelPieceItemData binds the slot to the piece id at
 * a given position in the current team's piece list and sizes its icon. It colors the slot only if
 * that piece is activated. Clicking an activated slot sends a request to unload the fragment.
 * PlayEffect and GrayThis are visual hooks the owning window calls.
 */
using System.Collections.Generic;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Activity
{
    public class PanelPieceItem : UIWindow
    {
        private Image texture_Piece;
        private BtnColorGrayControl btnColorGrayControl;
        private int pieceId;
        /// <summary>
        /// Set only in SetPanelPieceItemData; it decides whether a click sends the unload request.
        /// </summary>
        private bool isEnabled;
        private UIEffect uiPieceEffect;

        public PanelPieceItem(GameObject go)
        {
            ViewRoot = go;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            texture_Piece = FindChildComponent<Image>("Texture_Piece");
            btnColorGrayControl = FindChildComponent<BtnColorGrayControl>("Texture_Piece");
            uiPieceEffect = new UIEffect(FindChild("UIPieceEffect").transform);

            UIView.AddMouseClickEvent(ViewRoot.gameObject, OnClick);
        }

        public void PlayEffect()
        {
            uiPieceEffect.Load("eff_002_suipianfeiqi_suipian_storage");
            // Sets the render queue one above the parent's so the effect draws over the slot; the
            // effect is removed after 2.5 seconds.
            uiPieceEffect.SetShaderRenderQueue(uiPieceEffect.ParnetRenderQueue + 1, true);
            uiPieceEffect.CustomDestroy(2.5f);
        }

        private void OnClick(object sender, System.EventArgs e)
        {
            if (isEnabled)
            {
                //unload piece
                CSUnloadFragment cs = new CSUnloadFragment();
                cs.fragmentId = pieceId;
                NetManager.SendMessage(cs);
            }
        }

        public void SetPanelPieceItemData(int index)
        {
            List<int> getPuzzlePieceIds = ActivityManager.Singleton.GetPuzzlePieceIds(ActivityModelLocator.Singleton.curTreasureTeamId);
            // index must be within the team's piece list, or the list indexer throws.
            pieceId = getPuzzlePieceIds[index];
            texture_Piece.Source = ResourcePath.GetPieceItemIcon(pieceId.ToString());
            Vector2 sizea = ActivityManager.Singleton.GetPuzzleSizeByIndex(pieceId);
            // No z factor is applied here: x and y are used directly as the pixel size, truncated
            // to int.
            texture_Piece.Texture.width = (int)sizea.x;
            texture_Piece.Texture.height = (int)sizea.y;
            List<int> firstCompoundIds = ActivityModelLocator.Singleton.HasActivatedFragmentIds;
            isEnabled = firstCompoundIds.Contains(pieceId);
            btnColorGrayControl.IsEnabled = isEnabled;
        }

        public void GrayThis()
        {
            // Changes only the look; isEnabled keeps its value, so a click can still send the
            // unload request.
            btnColorGrayControl.IsEnabled = false;
        }
    }
}
