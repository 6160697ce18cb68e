/*
 * Shows one miner slot as either a miner sprite or an inactive sprite, according to the status it
 * is given.
 */
using Assets.Scripts.Core.World.UI;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Planet
{
    internal class WorkingMinerItem : UIWindow
    {
        /// <summary>
        /// 矿工状态：已雇佣、候选
        /// </summary>
        private UISprite sprite_Miner;

        /// <summary>
        /// 非激活状态：不可雇佣
        /// </summary>
        private UISprite sprite_Inactive;

        public WorkingMinerItem(GameObject go)
        {
            ViewRoot = go;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            sprite_Miner = FindChildComponent<UISprite>("Sprite_Miner");

            sprite_Inactive = FindChildComponent<UISprite>("Sprite_Inactive");
        }

        /// <summary>
        /// 矿工状态
        /// </summary>
        public void SetData(MinerStatus minerStatus)
        {
            // Already_Employed and ToBe_Employed look the same: the miner sprite is shown and the
            // inactive one hidden. CanNot_Employed shows only the inactive sprite, and any other
            // value leaves both unchanged.
            switch (minerStatus)
            {
                case MinerStatus.Already_Employed:
                    sprite_Miner.gameObject.SetActive(true);
                    sprite_Inactive.gameObject.SetActive(false);
                    break;
                case MinerStatus.ToBe_Employed:
                    sprite_Miner.gameObject.SetActive(true);
                    sprite_Inactive.gameObject.SetActive(false);
                    break;
                case MinerStatus.CanNot_Employed:
                    sprite_Miner.gameObject.SetActive(false);
                    sprite_Inactive.gameObject.SetActive(true);
                    break;
            }
        }
    }
}
