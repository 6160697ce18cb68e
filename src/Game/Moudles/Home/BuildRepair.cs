/*
 * Plays the one-shot build effect over a building: the view loads its prefab, wraps the BuidEffect
 * child in a UIEffect, and PlayBuildAnimation picks an effect by reason. SceneMyIsLand creates one
 * for each building update and destroys it 3 s later.
 */
using UnityEngine;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Core.Audio;

namespace Assets.Scripts.Game.Moudles.Home
{
    public class BuildRepair : UIView
    {
        private UIEffect uiEffect;
        private Transform tr;

        public BuildRepair() : base()
        {
            this.Load("Home/Build_Effect");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            tr = FindChild("BuidEffect").transform;
            uiEffect = new UIEffect(tr);
        }
        public void PlayBuildAnimation(int reason)
        {
            AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.build_finish, false);
            // Reasons 0 and 1 load different effects, and any other value plays only the sound.
            // The render queue is set one above the parent's, so the effect renders after it.
            if (reason == 0)
            {
                uiEffect.Load("eff_007_jianshe_storage");
                uiEffect.SetShaderRenderQueue(uiEffect.ParnetRenderQueue + 1);
            }
            else if (reason == 1)
            {
                uiEffect.Load("eff_006_jianshe_storage");
                uiEffect.SetShaderRenderQueue(uiEffect.ParnetRenderQueue + 1);
            }
        }
    }
}
