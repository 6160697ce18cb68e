/*
 * Lists one star-box icon for each island id from the island config's startIslandId through
 * endIslandId inclusive. Each icon is enabled or not by comparing its id with the player's map id.
 * OnShow rebuilds the id list on every show and passes it to the UIList 0.1 seconds later. The
 * list creates UiStarBoxItem entries, whose OnData sets the icon and the enabled state for each
 * id.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Core.Manager;

namespace Assets.Scripts.Game.Moudles.Planet
{
    public class WindowStarsBox : TweenWindow
    {
        private UIList boxStarsList;

        public WindowStarsBox()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            this.boxStarsList = this.FindChildComponent<UIList>("BoxStarsList", null);
            this.boxStarsList.Initialize<UiStarBoxItem>(15);

            AddChildMouseClickEvent("IconButton_Close", new EventHandler<EventArgs>(OnClose));
        }

        private void OnClose(object sender, EventArgs e)
        {
            Hide();
        }

        protected override void OnShow()
        {
            base.OnShow();

            int maxId = IsLandManager.Singleton.GetIslandConfigTemplate().endIslandId;
            int minId = IsLandManager.Singleton.GetIslandConfigTemplate().startIslandId;

            List<int> idxList = new List<int>();
            // Example: start 1 and end 4 give [1, 2, 3, 4]. If start is greater than end the list
            // is empty.
            for (int i = minId; i <= maxId; i++)
            {
                idxList.Add(i);
            }
            GameUtils.DelayExcute(0.1f, () =>
            {
                // The list is filled and then repositioned inside the same delayed call, so the
                // layout uses the new data.
                boxStarsList.SetDataProvider<int>(idxList, true, true);
                boxStarsList.Reposition();
            });
        }

        #region ItemUi
        /// <summary>
        /// One list entry that shows a single island id's star-box icon, enabled or not by map
        /// progress.
        /// </summary>
        class UiStarBoxItem : ListItem
        {
            private Image texture_Star;
            private BtnColorGrayControl btnColorGrayControl;

            public UiStarBoxItem()
            {
                this.Load("Planet/UiStarBoxItem");
            }

            protected override void OnInitComponents()
            {
                base.OnInitComponents();
                this.texture_Star = this.FindChildComponent<Image>("Texture_Star", null);
                this.btnColorGrayControl = this.FindChildComponent<BtnColorGrayControl>("Texture_Star", null);
            }
            protected override void OnData()
            {
                base.OnData();

                if (Data == null)
                    return;

                // Convert.ToInt32 accepts the boxed int ids placed in the provider list.
                int idx = Convert.ToInt32(Data);
                int mapId = PlayerModelLocator.Instance.mapId;
                texture_Star.Source = ResourcePath.GetStarBoxIcon(idx);
                // Only ids below the player's mapId are enabled. Example: with mapId 3, ids 1 and
                // 2 are enabled and ids from 3 up are disabled.
                if (idx < mapId)
                {
                    btnColorGrayControl.IsEnabled = true;
                }
                else
                {
                    btnColorGrayControl.IsEnabled = false;
                }
            }
        }
        #endregion
    }
}
