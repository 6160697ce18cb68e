/*
 * Builds the build and repair panel for one building type. ItemBuilding holds five ItemCell views,
 * one per level template, and hands each the template, the player's MBuilding, size and scale from
 * the map's BuildingPosTemplate, and a close callback. Each cell compares the template level with
 * the building's level and state to choose a repair price, a build price or a done icon. It
 * colours the price by whether the player has enough gold and greys levels more than one above the
 * current one. A click sends CSRepairBuilding or CSBuildBuilding, or opens the coin shop when gold
 * is short.
 */
using System; 
using System.Collections.Generic;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using UnityEngine;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Widget;
namespace Assets.Scripts.Game.Moudles.Building.Item
{
    public class ItemBuilding:UIView
    {
        private List<IslandTemplate> listData;
        private List<ItemCell> listCell;

        private UISprite iconSprite;
        private GameObject container;
        private UIGrid uigrid;

        public ItemBuilding()
        {
            Load("Building/ItemListBuilding");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            iconSprite = FindChildComponent<UISprite>("IconSprite");
            container = FindChild("Container");
            uigrid = FindChildComponent<UIGrid>("Container");
            // Five cells are created in the container, and the grid lays them out once.
            listCell = new List<ItemCell>(5);
            for (int i = 0; i < 5; i++)
            {
                ItemCell cell = new ItemCell(container,i);
                listCell.Add(cell);
            }
            uigrid.Reposition();
        }

        public void OnData(List<IslandTemplate> ls,MBuilding mBuilding,Action close )
        {
            listData = ls;
            // Building type 3 selects the sprite "styleIcon3".
            iconSprite.spriteName = "styleIcon" + mBuilding.type;
            BuildingPosTemplate buildingPos = IsLandManager.Singleton.GetBuildingPos(PlayerModelLocator.Instance.mapId, mBuilding.type);

            // ls must hold at least five templates, in the order the cells show them, and
            // mBuilding and buildingPos must not be null.
            for (int i = 0; i < 5; ++i)
            {
                listCell[i].OnData(listData[i], mBuilding, buildingPos.buildingWidth, buildingPos.buildingHeight, buildingPos.buildingScale,close);
            }
        }

    }


    public class ItemCell : UIView
    {
        private UILabel priceLabel;
        private UISprite stateIcon;
        private UIPlus uiplus;
        private Image buildImage;
        private IslandTemplate island;
        private Action CloseHandler;
        private int index;
        private UISprite itemRepair;
        private MBuilding building;
        private UISprite itemBg;

        private bool state;

        public ItemCell(GameObject go,int i)
        {
            // The cell is attached under the given container inside the load callback, once its
            // root exists.
            Load("Building/ItemBuilding", o =>
            {
                ViewRoot.transform.parent = go.transform;
            });
            index = i;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            priceLabel = FindChildComponent<UILabel>("ItemLabel");
            stateIcon = FindChildComponent<UISprite>("ItemState");
            buildImage = FindChildComponent<Image>("Itembuild");
            uiplus = FindChildComponent<UIPlus>("ItemLabel");
            itemRepair = FindChildComponent<UISprite>("ItemRepair");
            itemBg = FindChildComponent<UISprite>("ItemBg");

            // The repair mark and background stay hidden until OnData decides the cell's case.
            itemRepair.gameObject.SetActive(false);
            itemBg.gameObject.SetActive(false);
            AddMouseClickEvent(ViewRoot, OnBuildHandler);
        }

        private void OnBuildHandler(object sender, EventArgs e)
        {
            // A rapid repeat click is dropped so that a double tap does not send two requests.
            if (GameUtils.isFastDoubleClick(500))
            {
                return;
            }
            // Repair case: the building is in state 1 and this cell is its current level. For
            // example, level 2 in state 1 makes only the level 2 cell repair.
            if (building.state == 1 && island.buildingLv == building.level) //修复
            {

                // The close callback runs before the gold check, so the building window closes
                // even when the coin shop opens instead.
                if (CloseHandler != null)
                {
                    CloseHandler();
                }
                if (PlayerModelLocator.Instance.totalGold < island.repairCostGold)
                {
                    WindowManager.ShowWindow(2007, MallType.Coin);
                    return;
                }
                CSRepairBuilding msg = new CSRepairBuilding();
                msg.id = island.islandId;
                msg.type = island.buildingType;
                NetManager.SendMessage(msg);
            }
            else if (island.buildingLv == building.level + 1 && building.state != 1) //建造
            {
                if (CloseHandler != null)
                {
                    CloseHandler();
                }
                if (PlayerModelLocator.Instance.totalGold < island.costGold)
                {
                    WindowManager.ShowWindow(2007, MallType.Coin);
                    return;
                }
                CSBuildBuilding msg = new CSBuildBuilding();
                msg.id = island.islandId;
                msg.type = island.buildingType;
                NetManager.SendMessage(msg);
            }
        }

        public void OnData(IslandTemplate _island, MBuilding mBuilding, int width, int height, float scale,Action closeHander)
        {
            island = _island;
            building = mBuilding;
            CloseHandler = closeHander;
            buildImage.Source = ResourcePath.GetPlanetBuildingIamge(island.islandId.ToString(),island.iconId.ToString());
            buildImage.Width = width;
            buildImage.Height = height;
            buildImage.gameObject.transform.localScale = new Vector3(scale, scale, 1);
            // Same repair test as the click handler, so the display and the action agree.
            if (island.buildingLv == building.level && building.state == 1) // 修复
            {
                itemRepair.gameObject.SetActive(true);
                priceLabel.gameObject.SetActive(true);
                priceLabel.text = DataUtils.SplitNum( island.repairCostGold);
                stateIcon.gameObject.SetActive(false);
                itemBg.gameObject.SetActive(true);
                if(PlayerModelLocator.Instance.totalGold < island.repairCostGold){
                    uiplus.Color = CSS.Styles.LABEL_BROWN_STYLE;   
                }else{
                    uiplus.Color = CSS.Styles.LABEL_ACTIVE_STYLE;
                }
            }
            else
            {
                itemRepair.gameObject.SetActive(false);
                priceLabel.text = DataUtils.SplitNum(island.costGold);
                // Levels above the current one show a price; the current level and those below
                // show the done icon.
                priceLabel.gameObject.SetActive(island.buildingLv > building.level);
                stateIcon.gameObject.SetActive(island.buildingLv <= building.level);
                
                if (island.buildingLv == building.level + 1)
                {
                    itemBg.gameObject.SetActive(true);
                }
                else
                {
                    itemBg.gameObject.SetActive(false);
                }
                
                // Active colour only for the next level when it is affordable and the state is 0
                // or 2; every other case is brown.
                if (island.buildingLv == building.level + 1 && PlayerModelLocator.Instance.totalGold >= island.costGold && (building.state == 0 || building.state == 2))
                {
                    uiplus.Color = CSS.Styles.LABEL_ACTIVE_STYLE;
                }
                else
                {
                    uiplus.Color = CSS.Styles.LABEL_BROWN_STYLE;
                }
            }
            // Levels beyond the next are greyed. At level 1, cells 3, 4 and 5 are grey.
            StyleManager.Singleton.SetObjectGray(buildImage.gameObject, island.buildingLv > building.level + 1);
            // The key joins the numbers as text: type 2, level 3 gives "btn_build_item23".
            UIMenuManager.Singleton.AddUI("btn_build_item" + island.buildingType + island.buildingLv, new UIPointData(ViewRoot, OnBuildHandler));
        }
    }
}
