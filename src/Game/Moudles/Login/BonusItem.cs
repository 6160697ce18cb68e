/*
 * Wraps an existing scene object as one reward slot: once its child image and label are found,
 * SetData fills the count and icon, SetPos places it, and Show toggles it. It takes its root
 * object from the caller instead of calling Load.
 */
using Assets.Scripts.Core.World.UI;
using UnityEngine;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Core;
using Assets.Scripts.Game.Config;

namespace Assets.Scripts.Game.Moudles.Login
{
    class BonusItem :UIWindow 
    {
        Image texture_Bonus;
        UILabel label_Count;
       
        public BonusItem(GameObject go) 
        {
            this.ViewRoot = go;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            texture_Bonus = FindChildComponent<Image>("Texture_Bonus");
            label_Count = FindChildComponent<UILabel>("Label_Count");
        }

        public void SetData(int iconId, int count)
        {
            label_Count.text = count.ToString();
            texture_Bonus.Source = ResourcePath.GetItemIcon(iconId.ToString());
        }

        public void SetPos(Vector2 pos)
        {
            // Z is fixed at zero, so only the flat layout position changes.
            ViewRoot.transform.localPosition = new Vector3(pos.x,pos.y,0);
        }

        public void Show(bool show)
        {
            ViewRoot.SetActive(show);
        }
    }
}
