/*
 * Runs the puzzle window: a board of nine slots and a scrollable row of nine owned-piece cells.
 * Both rows are indexed by the position GetPieceIndexByPieceId returns for a piece id. On init the
 * window builds the items, sends an activity request and shows loading until the SCTreasureHunt
 * reply fills both rows. Later server replies about using, unloading or giving fragments, or
 * claiming the bonus, each refresh the affected items. Using a fragment also flies a piece from
 * its cell to its slot; once the board is complete, it grays the board and plays the completion
 * effects.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Activity
{
    public class WindowPuzzle : TweenWindow
    {
        /// <summary>
        /// Board slots PieceItem1 to PieceItem9, held at indexes 0 to 8.
        /// </summary>
        private List<PanelPieceItem> panelPieceItems = new List<PanelPieceItem>();
        /// <summary>
        /// Owned-piece cells UIPieceItem1 to UIPieceItem9, kept in the same index order as the
        /// board slots.
        /// </summary>
        private List<MyPiecesItem> myPiecesItems = new List<MyPiecesItem>();
        private Transform transRewardContent;
        private UILabel label_Title;
        private Transform tweenCenterTrans;
        private UIEffect uiAllEffect;
        private UIEffect uiBoxEffect;
        private UIScrollView scrollView;
        private UIGrid grid;
        /// <summary>
        /// The scroll panel's local position at init, used as the right-hand limit for arrow
        /// scrolling.
        /// </summary>
        private Vector3 mStartPanelPos;

        public WindowPuzzle()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            label_Title = FindChildComponent<UILabel>("Label_Title");
            label_Title.text = Lang.GetValue(MoudleName.activity, "myPieces");
            tweenCenterTrans = FindChildComponent<Transform>("TweenCenterTrans");
            uiAllEffect = new UIEffect(FindChild("UIAllEffect").transform);
            uiBoxEffect = new UIEffect(FindChild("UIBoxEffect").transform);

            transRewardContent = FindChildComponent<Transform>("RewardContent");
            // Hidden until the reward button toggles it while the board is incomplete.
            transRewardContent.gameObject.SetActive(false);
            //init piece item of panel
            for (int i = 1; i < 10; i++)
            {
                PanelPieceItem panelPieceItem = new PanelPieceItem(FindChild("PieceItem" + i));
                panelPieceItems.Add(panelPieceItem);
            }
            // The board stays gray until the server reply binds the slots.
            GrayAllPieces();
            for (int i = 1; i < 10; i++)
            {
                MyPiecesItem compPanelPieceItem = new MyPiecesItem(FindChild("UIPieceItem" + i));
                myPiecesItems.Add(compPanelPieceItem);
            }
            scrollView = FindChildComponent<UIScrollView>("MyPieces");
            mStartPanelPos = scrollView.transform.localPosition;
            grid = FindChildComponent<UIGrid>("Grid");

            AddChildMouseClickEvent("IconButton_Close", OnClose);
            AddChildMouseClickEvent("IconButton_Help", OnHelp);
            AddChildMouseClickEvent("IconButton_Msg", OnMsg);
            AddChildMouseClickEvent("IconButton_Reward", OnReward);
            AddChildMouseClickEvent("IconButton_Right", OnRight);
            AddChildMouseClickEvent("IconButton_Left", OnLeft);
            //all pieces of map
            CSActivity cs = new CSActivity();
            cs.type = 6;
            NetManager.SendMessage(cs);
            // Loading is cleared in SCTreasureHunt with the same second argument.
            SetLoading(true, 5);

            NotificationManager.Instance.Subscribe("SCUnloadFragment", SCUnloadFragment);
            NotificationManager.Instance.Subscribe("SCUseFragment", SCUseFragment);
            NotificationManager.Instance.Subscribe("SCTreasureHunt", SCTreasureHunt);
            NotificationManager.Instance.Subscribe("SCGiveFragment", SCGiveFragment);
            NotificationManager.Instance.Subscribe("SCTreasureFragBonus", SCTreasureFragBonus);
        }

        private void OnRight(object sender, EventArgs e)
        {
        	// Each arrow scrolls two cell widths; the MoveDistance setter clamps the result.
        	MoveDistance = grid.cellWidth*2f;
        }

        private void OnLeft(object sender, EventArgs e)
        {
        	MoveDistance = -grid.cellWidth*2f;
        }

        /// <summary>
        /// Write-only: assigning a distance springs the scroll panel by that amount, clamped to the
        /// content range. Nothing happens when the content fits within the panel width.
        /// </summary>
        public float MoveDistance
        {
        	set{
        		Bounds bounds = scrollView.bounds;
                Vector3 size = bounds.size;

                if (size.x > scrollView.panel.width)
                {
                    float target = scrollView.transform.localPosition.x-value;
					float max_border = mStartPanelPos.x;
					// The leftmost position puts the last of nine cells at the panel's right edge.
					// For example, start x 0, cell width 100 and panel width 400 give a minimum of
					// -500, so a target of -600 clamps to -500 and a target of 50 clamps to 0.
					float min_border = mStartPanelPos.x - 9 * grid.cellWidth + scrollView.panel.width;
					
					target = Math.Min(target, max_border);
					target = Math.Max(target, min_border);

                    // Springs toward the clamped x with y 0 and a strength of 50.
                    SpringPanel.Begin(scrollView.gameObject, new Vector3(target, 0), 50);
                }
        	}
        }

        private void SCTreasureFragBonus(MessageObject eb)
        {
            SCTreasureFragBonus obj = eb.MsgValue as SCTreasureFragBonus;
            if (obj.result)
            {
                // A claimed bonus rebinds every slot and cell and removes the box effect at once.
                InitPanel();
                InitMyPieceItems();
                uiBoxEffect.CustomDestroy(0);
            }
        }

        private void SCGiveFragment(MessageObject eb)
        {
            SCGiveFragment obj = eb.MsgValue as SCGiveFragment;
            int id = obj.fragmentId;
            if (obj.result)
            {
                // A successful give refreshes only that fragment's cell and leaves the board
                // untouched; a failed give shows the localized friendLv bubble.
                int index = ActivityManager.Singleton.GetPieceIndexByPieceId(id);
                myPiecesItems[index].UpdataMyPieceItem(id);
            }
            else
            {
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.activity, "friendLv"));
            }
        }
        //receive
        private void SCTreasureHunt(MessageObject eb)
        {
            // Reply to the request sent at init; it ends the loading state.
            SetLoading(false, 5);
            bool isAllPieces = ActivityManager.Singleton.IsAllPieces();
            if (!isAllPieces)
            {
                InitPanel();
            }
            else
            {
                // A complete board binds its slots but is then grayed and shows the box effect,
                // the same end state SCUseFragment reaches after its animation.
                uiBoxEffect.Load("eff_003_libaolingqu_suipian_storage");
                uiBoxEffect.SetShaderRenderQueue(uiBoxEffect.ParnetRenderQueue + 1, true);

                InitPanel();
                GrayAllPieces();
            }
            InitMyPieceItems();
        }

        private void InitMyPieceItems()
        {
            List<MTreasureHuntFragmentInfo> mTreasureHuntFragmentInfos = ActivityModelLocator.Singleton.mTreasureHuntFragmentIds;
            int i = 0;
            // Cells are filled in list order, so the list must hold at most nine entries; cells
            // past the list's length keep their previous data.
            foreach (MTreasureHuntFragmentInfo compund in mTreasureHuntFragmentInfos)
            {
                myPiecesItems[i].SetMyPieceData(compund);
                i++;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Each subscription made in OnInitComponents is removed here, so replies stop reaching
            // a destroyed window.
            NotificationManager.Instance.UnSubscribe("SCUnloadFragment", SCUnloadFragment);
            NotificationManager.Instance.UnSubscribe("SCUseFragment", SCUseFragment);
            NotificationManager.Instance.UnSubscribe("SCTreasureHunt", SCTreasureHunt);
            NotificationManager.Instance.UnSubscribe("SCGiveFragment", SCGiveFragment);
            NotificationManager.Instance.UnSubscribe("SCTreasureFragBonus", SCTreasureFragBonus);
        }

        //equip piece
        private void SCUseFragment(MessageObject eb)
        {
            SCUseFragment obj = eb.MsgValue as SCUseFragment;
            if (obj.result)
            {
                int id = obj.fragmentId;
                // The cell count updates at once and the slot effect starts with the flight; the
                // slot itself is rebound only when the flight ends.
                int index = ActivityManager.Singleton.GetPieceIndexByPieceId(id);
                //update item data
                myPiecesItems[index].UpdataMyPieceItem(id);
                GameObject itemView = myPiecesItems[index].ViewRoot;
                PanelPieceItem panelPieceItem = panelPieceItems[index];
                // The flight starts at the owned cell and ends at the board slot with the same
                // index, measured through the center transform.
                UITweenPieceItem uiTweenPieceItem = new UITweenPieceItem(itemView.transform,panelPieceItem.ViewRoot.transform,tweenCenterTrans,id);
                PlayPieceEffect(id);
                // Attached after construction; it runs once, when the flying piece's scale tween
                // finishes.
                uiTweenPieceItem.OnPopFinished += (UITweenPieceItem item)=>{
                    RefreshPanelItem(id);
                    bool isAllPieces = ActivityManager.Singleton.IsAllPieces();
                    if (isAllPieces)
                    {
                        bool isShow = transRewardContent.transform.gameObject.activeInHierarchy;
                        if (isShow)
                        {
                            transRewardContent.gameObject.SetActive(false);
                        }

                        // Graying and the completion effect wait 0.3 seconds, while the box effect
                        // starts at once.
                        GameUtils.DelayExcute(0.3f, () =>
                        {
                            GrayAllPieces();
                            uiAllEffect.Load("eff_001_suipianhecheng_suipian_storage");
                            uiAllEffect.SetShaderRenderQueue(uiAllEffect.ParnetRenderQueue + 1, true);
                            uiAllEffect.CustomDestroy(2.5f);
                        });
                        
                        uiBoxEffect.Load("eff_003_libaolingqu_suipian_storage");
                        uiBoxEffect.SetShaderRenderQueue(uiBoxEffect.ParnetRenderQueue + 1, true);
                        //show red dot
                        CSSingleRedTips css = new CSSingleRedTips();
                        css.type = 15;
                        NetManager.SendMessage(css);
                    }
                };
            }
        }

        private void GrayAllPieces()
        {
            int index = 0;
            foreach (PanelPieceItem panelPieceItem in panelPieceItems)
            {
                panelPieceItem.GrayThis();
                index++;
            }
        }

        private void SCUnloadFragment(MessageObject eb)
        {
            SCUnloadFragment obj = eb.MsgValue as SCUnloadFragment;
            //back one piece from panel to my pieces
            if (obj.result)
            {
                int id = obj.fragmentId;
                int index =  ActivityManager.Singleton.GetPieceIndexByPieceId(id);
                // Unloading refreshes both the cell and the slot immediately, with no animation.
                myPiecesItems[index].UpdataMyPieceItem(id);
                RefreshPanelItem(id);
            }
        }

        private void OnReward(object sender, EventArgs e)
        {
            // An incomplete board toggles the reward preview; a complete board toggles view 4005
            // instead.
            bool isAllPieces = ActivityManager.Singleton.IsAllPieces();
            if (!isAllPieces)
            {
                bool isShow = transRewardContent.transform.gameObject.activeInHierarchy;
                transRewardContent.gameObject.SetActive(!isShow);
            }
            else
            {
                //get reward
                WindowManager.ToggleView(4005);
            }
        }

        private void OnMsg(object sender, EventArgs e)
        {
            WindowManager.ToggleView(4003);
        } 

        private void OnHelp(object sender, EventArgs e)
        {
            WindowManager.ToggleView(4006);
        }
        //refresh one item
        private void RefreshPanelItem(int pieceId)
        {
            // Resolves the id to an index and rebinds that slot; the slot then rereads its id from
            // the current team's list at that index.
            int index = ActivityManager.Singleton.GetPieceIndexByPieceId(pieceId);
            panelPieceItems[index].SetPanelPieceItemData(index);
        }
        //play puzzle's effect
        private void PlayPieceEffect(int pieceId)
        {
            int index = ActivityManager.Singleton.GetPieceIndexByPieceId(pieceId);
            panelPieceItems[index].PlayEffect();
        }
        //refresh all
        private void InitPanel()
        {
            // Binds slot i to the i-th id of the current team's piece list, so the list must hold
            // at least nine ids.
            var index = 0;
            foreach (var panelPieceItem in panelPieceItems)
            {
                panelPieceItem.SetPanelPieceItemData(index);
                index++;
            }  
        }

        private void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
