/*
 * A repair button for one building type. It is created hidden and shown or hidden by SceneMyIsLand
 * through ShowRepairBtn. On click it compares the player's gold with the building's template
 * repair cost, then either sends a repair request or opens the coin window.
 */
using UnityEngine;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using System;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Core.Utils;

namespace Assets.Scripts.Game.Moudles.Home
{
    public class BuildRepairBtn : UIView
    {
        private GameObject repairBtn;
        private int type;
        private int level;
        public BuildRepairBtn(int _type, int _level)
            : base()
        {
            this.Load("Home/Build_RepairBtn");
            type = _type;
            level = _level;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            repairBtn = FindChild("BuildRepair");
            // Stays hidden until an island info reports this building with state 1.
            repairBtn.SetActive(false);
            AddChildMouseClickEvent("BuildRepair", OnRepairHandler);


        }
        public void ShowRepairBtn(bool isShow)
        {
            if (repairBtn != null)
            {
                repairBtn.SetActive(isShow);
            }
        }

        /// <summary>
        /// The template is looked up by the current map plus the type and level given at
        /// construction. Example: totalGold 500 against repairCostGold 800 opens window 2007, while
        /// 800 or more sends CSRepairBuilding. The request carries only the map id and the building
        /// type.
        /// </summary>
        private void OnRepairHandler(object sender, EventArgs e)
        {
            var data = IsLandManager.Singleton.GetTemplate(PlayerModelLocator.Instance.mapId, type, level);
            if (data == null)
            {
                GameLogger.Log("template is null  mapId " + PlayerModelLocator.Instance.mapId + "  type" + type + "level " + level);
                return;
            }
            if (PlayerModelLocator.Instance.totalGold < data.repairCostGold)
            {
				WindowManager.ShowWindow(2007, MallType.Coin, null, 0);//need gold
            }
            else
            {
                CSRepairBuilding msg = new CSRepairBuilding();
                msg.id = PlayerModelLocator.Instance.mapId;
                msg.type = type;
                NetManager.SendMessage(msg);
            }


        }
    }
}
