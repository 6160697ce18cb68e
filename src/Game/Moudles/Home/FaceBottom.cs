/*
 * Wraps an existing GameObject as a window with no behaviour beyond UIWindow's. FaceHome builds it
 * from its "Bottom" child.
 */
using Assets.Scripts.Core.World.UI;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Home
{
    public class FaceBottom : UIWindow
    {
        public FaceBottom(GameObject obj)
        {
            ViewRoot = obj;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
        }

        protected override void OnShow()
        {
            base.OnShow();
        }
    }
}
