/*
 * Runs the egg-hatching window. While the window is shown, the egg animation loops and the hatch
 * button sends CSHatchPet. A successful SCHatchPet reply plays the opening effect and the hatch
 * animation, then shows window 3006 with the new pet's id. Clicking the Texture child hides the
 * window, and the SCHatchPet subscription lasts from OnInitComponents to OnDestroy.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;

namespace Assets.Scripts.Game.Moudles.Pet
{
    public class WindowPetHatch : UIWindow
    {
        private SimpleButton simpleButton_Hatch;

        private UIEffect uiEffect;

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            simpleButton_Hatch = FindChildComponent<SimpleButton>("SimpleButton_Hatch");
            simpleButton_Hatch.Label = Lang.GetValue(MoudleName.pet, "fuhua");
            UIView.AddMouseClickEvent(simpleButton_Hatch.gameObject, OnHatch);
            AddChildMouseClickEvent("Texture", OnHide);
            uiEffect = new UIEffect(FindChild("UIEffect").transform);
            NotificationManager.Instance.Subscribe("SCHatchPet", SCHatchPet);
            // The hatch button is also registered with UIMenuManager under btn_egg_open, with the
            // same OnHatch handler.
            UIMenuManager.Singleton.AddUI("btn_egg_open", new UIPointData(simpleButton_Hatch.gameObject, OnHatch, 0, 0, false));
        }

        protected override void OnShow()
        {
            base.OnShow();
            MoveManager.Singleton.PlayAnimation(FindChild("PetBtn"), "egg", false, null, UnityEngine.WrapMode.Loop, true);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            NotificationManager.Instance.UnSubscribe("SCHatchPet", SCHatchPet);
        }

        private void OnHide(object sender, EventArgs e)
        {
            Hide();
        }
        /// <summary>
        /// Window 3006 opens only from the completion callback of the one-shot hatch out animation,
        /// so it appears after the egg has finished opening.
        /// </summary>
        private void HatchAnimation(int id)
        {
            uiEffect.Load("eff_002_chongwudankaiqi_chongwu_storage");
            uiEffect.SetShaderRenderQueue(uiEffect.ParnetRenderQueue + 1, true);
            MoveManager.Singleton.PlayAnimation(FindChild("PetBtn"), "hatch out", false, () =>
            {
                WindowManager.ShowWindow(3006, id);
            }, UnityEngine.WrapMode.Once, true);
        }

        #region EventSubscriber
        private void SCHatchPet(MessageObject eb)
        {
            if (eb == null)
            {
                return;
            }
            // A failed result leaves the window as it is, with the egg still looping.
            Message.SCHatchPet msg = eb.MsgValue as Message.SCHatchPet;
            bool result = msg.result;
            if (result == true)
            {
                int petId = msg.petId;
                HatchAnimation(petId);
            }
        }
        #endregion   

        /// <summary>
        /// The request carries no fields; the hatched pet's id comes back in the reply.
        /// </summary>
        private void OnHatch(object sender, EventArgs e)
        {
            NetManager.SendMessage(new Message.CSHatchPet());
        }
    }
}
