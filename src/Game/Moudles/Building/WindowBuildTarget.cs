/*
 * Shows the unlock reward for the current map's buildings, then plays a ufo animation. OnShow
 * fills the labels from the first building template and waits 3 through DelayExcute. It then swaps
 * the UI object for the animation object and hides the window when the animation ends.
 */
using System; 
using System.Collections.Generic;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;


namespace Assets.Scripts.Game.Moudles.Building
{
    public class WindowBuildTarget : UIWindow
    {
        private UnityEngine.GameObject ui;
        private UnityEngine.GameObject ani;
        private UnityEngine.GameObject flypigAnimation;

        private UILabel titleLabel;
        private UILabel awardCoinLabel;
        private UILabel awardenergyLabel;
       
        public WindowBuildTarget()
        {

        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            ui = FindChild("UI");
            ani = FindChild("Ani");
            titleLabel = FindChildComponent<UILabel>("TitleLabel");
            awardCoinLabel = FindChildComponent<UILabel>("TargetAwardCoinLabel");
            awardenergyLabel = FindChildComponent<UILabel>("TargetAwardDesLabel");
            flypigAnimation = FindChild("ufo");

            ani.SetActive(false);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Both objects are reset on every show, so reopening starts from the labels again.
            ui.SetActive(true);
            ani.SetActive(false);
           
            List<IslandTemplate> list = IsLandManager.Singleton.getBuildingList(PlayerModelLocator.Instance.mapId);
            // The list must be non-empty: the check only guards against a null first element, not
            // against an empty list.
            if(list[0] != null){

                awardenergyLabel.text = list[0].unlockEnergy + "";
                awardCoinLabel.text = list[0].unlockCoin + "";
                // Each "@" becomes a line break, so "a@b" shows on two lines.
                titleLabel.text = list[0].unlockDes.Replace("@", "\n");
            }
            // Hide runs from the animation's completion callback, so the window stays open for the
            // whole animation.
            GameUtils.DelayExcute(3, () =>
            {
                ui.SetActive(false);
                ani.SetActive(true);
                MoveManager.Singleton.PlayAnimation(flypigAnimation, "ufo", false, () =>
                {
                    Hide();
                });
            });
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
