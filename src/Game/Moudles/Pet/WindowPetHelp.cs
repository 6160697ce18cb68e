/*
 * Help window that shows four question and answer pairs, one for each child from HelpItem0 to
 * HelpItem3, plus a close button that hides it.
 */
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Pet
{
    public class WindowPetHelp : TweenWindow
    {
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            // The count of 4 must match both the HelpItem children and the four entries in each
            // HelpItem list; a higher index makes SetData throw.
            for (var i = 0; i < 4; ++i)
            {
                var item = new HelpItem(FindChild("HelpItem" + i));
                item.SetData(i);
            }
            AddChildMouseClickEvent("IconButton_Close", OnClose);
        }

        private void OnClose(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Each item wraps one child view and picks its title and text by index from the localized
        /// keys q0 to q3 and a0 to a3.
        /// </summary>
        class HelpItem : UIWindow
        {
            private UILabel label_Title;
            private UILabel label_Des;

            private Image texture;

            private List<string> titles;
            private List<string> deses;

            public HelpItem(GameObject go)
            {
                // Every item builds its own copy of all four strings, though it shows only one
                // pair.
                titles = new List<string>()
                {
                    Lang.GetValue(MoudleName.pet, "q0"),
                    Lang.GetValue(MoudleName.pet, "q1"),
                    Lang.GetValue(MoudleName.pet, "q2"),
                    Lang.GetValue(MoudleName.pet, "q3"),
                };
                deses = new List<string>()
                {
                    Lang.GetValue(MoudleName.pet, "a0"),
                    Lang.GetValue(MoudleName.pet, "a1"),
                    Lang.GetValue(MoudleName.pet, "a2"),
                    Lang.GetValue(MoudleName.pet, "a3"),
                };
                ViewRoot = go;
            }

            protected override void OnInitComponents()
            {
                base.OnInitComponents();
                label_Title = FindChildComponent<UILabel>("Label_Title");
                label_Des = FindChildComponent<UILabel>("Label_Des");
                texture = FindChildComponent<Image>("Texture");
            }

            /// <summary>
            /// Relies on OnInitComponents having found both labels; index must be 0 to 3.
            /// </summary>
            public void SetData(int index)
            {
                label_Title.text = titles[index];
                label_Des.text = deses[index];
            }
        }
    }
}
