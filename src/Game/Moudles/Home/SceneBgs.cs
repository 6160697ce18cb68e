/*
 * Drives the home background on an existing GameObject rather than a loaded prefab. On init it
 * hides the switch overlay and chooses background and cloud images from
 * TimeUtils.GetCurrentState(); SwitchEffect later plays the overlay for one second and can animate
 * the top-left part.
 */
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Utils;

namespace Assets.Scripts.Game.Moudles.Home
{
    class SceneBgs : UIWindow
    {
        private UnityEngine.GameObject switchRoot;
        private UnityEngine.GameObject topLeftRoot;
        public SceneBgs(UnityEngine.GameObject gameObject)
        {
            ViewRoot = gameObject;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            switchRoot = FindChild("Switch");
            switchRoot.SetActive(false);
            topLeftRoot = FindChild("TopLeft");
            Widget.Image bgImage = FindChildComponent<Widget.Image>("Image_NewBg");
            Widget.Image cloudImage1 = FindChildComponent<Widget.Image>("Image_Cloud1");
            Widget.Image cloudImage2 = FindChildComponent<Widget.Image>("Image_Cloud2");

            var state = TimeUtils.GetCurrentState();
            var newState = state;
            // Clouds reuse state 1's images when the state is 2: state 2 loads bg_2 with cloud_1_1
            // and cloud_1_2.
            if (state == 2) newState = 1;
            bgImage.Source =
                ResourcePath.GetHomeBg(@"bg_" +
                                       state);
            cloudImage1.Source =
                ResourcePath.GetHomeBg(@"cloud_" +
                                       newState + "_1");
            cloudImage2.Source =
                ResourcePath.GetHomeBg(@"cloud_" +
                                       newState + "_2");
        }

        /// <summary>
        /// The looping overlay is stopped and hidden after one second; normal false passes true as
        /// the third PlayAnimation argument for Bg_ToBuild.
        /// </summary>
        public void SwitchEffect(bool bgAnimtion = true, bool normal = true)
        {
            switchRoot.SetActive(true);
            MoveManager.Singleton.PlayAnimation(switchRoot, "Wheel_SwitchEffect", false, null, UnityEngine.WrapMode.Loop, true);
            GameUtils.DelayExcute(1, () =>
            {
                MoveManager.Singleton.StopAnimation(switchRoot);
                switchRoot.SetActive(false);
            });

            if (bgAnimtion)
            {
                MoveManager.Singleton.PlayAnimation(topLeftRoot, "Bg_ToBuild", !normal);
            }
        }
    }
}
