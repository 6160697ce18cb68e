/*
 * Shows a tweened popup with the pet egg description. At init, both the close icon and the confirm
 * button are wired to hide the window. On every show it starts the looping "egg" animation on the
 * pet button and fills the description label from the pet config template.
 */
using System;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.UI.Event;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Pet
{
    public class WindowPetNotice : TweenWindow
    {
        private SimpleButton simpleButton_Yes;
        private Transform petBtn;
        private UILabel label_Des;

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            simpleButton_Yes = FindChildComponent<SimpleButton>("SimpleButton_Yes");
            // The confirm caption is read from the pet language table under the key "sure"; both
            // buttons share OnClose.
            simpleButton_Yes.Label = Lang.GetValue(MoudleName.pet, "sure");
            petBtn = FindChildComponent<Transform>("PetBtn");
            label_Des = FindChildComponent<UILabel>("Label_Des");

            AddChildMouseClickEvent("IconButton_Close", OnClose);
            AddMouseClickEvent(simpleButton_Yes.gameObject, OnClose);
        }

        protected override void OnShow()
        {
            base.OnShow();
            MoveManager.Singleton.PlayAnimation(petBtn.gameObject, "egg", false, null, WrapMode.Loop);
            InitNotice();
        }

        private void InitNotice()
        {
            var info = PetManager.singleton.GetPetConfigTemplate();

            // Without a config template the label keeps whatever text it showed before.
            if (info == null) { return; }
            var timeShow = info.eggDes;
            label_Des.text = timeShow;
        }

        private void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
