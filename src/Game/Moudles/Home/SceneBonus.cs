/*
 * Loads the Home/Scene_Bonus prefab into a window that adds nothing beyond the base UIWindow
 * setup.
 */
using Assets.Scripts.Core.World.UI;

namespace Assets.Scripts.Game.Moudles.Home
{
    class SceneBonus : UIWindow
    {
        internal SceneBonus()
        {
            Load("Home/Scene_Bonus", null);
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
        }
    }
}
