/*
 * Lists the five building types of the current map. It creates five ItemBuilding panels once. On
 * each show it gives panel i the templates and the player's building of type i + 1, along with a
 * callback that hides this window.
 */
using System; 
using System.Collections.Generic;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Moudles.Building.Item;
using Assets.Scripts.Game.Message.ModelLocator;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Building
{
    public class WindowBuilding : TweenWindow
    {
        private UILabel titleLabel;
        private GameObject buildList;
        private IconButton closeBtn;

        private List<ItemBuilding> buildArray; //建筑列表

        TweenScale tween;

        public WindowBuilding()
        {

        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            titleLabel = FindChildComponent<UILabel>("TitleLabel");
            buildList = FindChild("BuildingList");
            buildArray = new List<ItemBuilding>();
            // Panels start hidden and are shown only after OnShow has given them data.
            for (int i = 0; i < 5; i++)
            {
                ItemBuilding item = new ItemBuilding();
                item.Show(buildList.transform);
                item.LocalPostion = new Vector3(0, 0, 0);
                item.IsActive = false;
                buildArray.Add(item);
            }
            closeBtn = FindChildComponent<IconButton>("CloseBtn");

            UIView.AddMouseClickEvent(closeBtn.gameObject,closeHandler);

        }

        /// <summary>
        /// Default arguments let this be called with no arguments as well as used as a click
        /// handler.
        /// </summary>
        private void closeHandler(object sender = null,EventArgs e = null)
        {
            Hide();
        }

        protected override void OnShow()
        {
            base.OnShow();
           
                
            List<IslandTemplate> ls = IsLandManager.Singleton.getBuildingList(PlayerModelLocator.Instance.mapId);
            List<MBuilding> current_ls = PlayerModelLocator.Instance.listBuilding;

            List<IslandTemplate> templs;
            MBuilding mBuild;
            for (int i = 0; i < 5; ++i)
            {
                // Types 1 to 5 map to indices 0 to 4, so i = 0 collects type 1. The player needs a
                // building of each type, because a null mBuild reaches ItemBuilding.OnData, which
                // reads its type.
                templs = ls.FindAll(o => o.buildingType == i + 1);
                mBuild = current_ls.Find(o => o.type == i + 1);
                
                buildArray[i].OnData(templs, mBuild,close);
                buildArray[i].IsActive = true; 
            }
        }

        private void close(){
            Hide();
        }
        
        
    }
}
