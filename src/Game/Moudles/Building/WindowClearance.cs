/*
 * Plays a short build-complete effect. On show it logs the parent render queue and moves the
 * window 200 below it. It then loads the effect one queue below the effect's own parent queue.
 * After a delay of 2 it destroys the effect and hides the window.
 */
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.Utils;

namespace Assets.Scripts.Game.Moudles.Building 
{
    public class WindowClearance : UIWindow 
    {
        UIEffect uiEffect;
        UISprite uisprite;
        UITexture uitexture;
        
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            uiEffect =  new UIEffect(FindChild("UIEffect").transform);
            uisprite = FindChildComponent<UISprite>("AwardSprite");
            uitexture = FindChildComponent<UITexture>("Bg");
        }

        protected override void OnShow()
        {
            base.OnShow();
            GameLogger.Log("this.ParnetRenderQueue   " + ParnetRenderQueue);
            // With a parent queue of 3000, the window is drawn at 2800.
            SetLayer(ParnetRenderQueue -200);
            uiEffect.Load("eff_008_jianshewangcheng_jianshe_storage");
            uiEffect.SetShaderRenderQueue (uiEffect.ParnetRenderQueue-1);
            // The effect is removed in the same delayed callback that hides the window, so both
            // end together.
            GameUtils.DelayExcute(2, () => {
                uiEffect.CustomDestroy(1);
                Hide();
            } );

        }
    }


}
