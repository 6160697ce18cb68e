using System;
using Assets.Scripts.Core.World.UI;
using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// One on/off row of the settings window: a title and a switch. Clicking the row flips
    /// Setting, shows "Sprite_On" or "Sprite_Off" to match and raises SettingChanged.
    /// </summary>
    public class UISystemSettingItem : UIView
    {
        public event Action<UISystemSettingItem> SettingChanged;

        private UILabel titleLabel;
        private GameObject onSprite;
        private GameObject offSprite;
        private bool setting;

        /// <summary>
        /// Builds the row under parent (a UITable there is laid out again) with its title and
        /// starting value.
        /// </summary>
        public UISystemSettingItem(Transform parent, string title, bool setting)
        {
            Load("Settings/UISystemSettingItem");
            // Rows are numbered in the order they are added, which is also the table's order.
            ViewRoot.name = "UISystemSettingItem" + (parent != null ? parent.childCount + 1 : 1);
            SetParent(parent);
            if (titleLabel != null)
            {
                titleLabel.text = title;
            }
            Setting = setting;
            if (parent != null)
            {
                UITable table = parent.GetComponent<UITable>();
                if (table != null)
                {
                    table.Reposition();
                }
            }
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            titleLabel = FindChildComponent<UILabel>("Label_Title");
            onSprite = FindChild("Sprite_On");
            offSprite = FindChild("Sprite_Off");
            AddMouseClickEvent(ViewRoot, OnSwitch);
        }

        /// <summary>The switch state; setting it from code does not raise SettingChanged.</summary>
        public bool Setting
        {
            get { return setting; }
            set
            {
                setting = value;
                if (onSprite != null)
                {
                    onSprite.SetActive(value);
                }
                if (offSprite != null)
                {
                    offSprite.SetActive(!value);
                }
            }
        }

        private void OnSwitch(object sender, EventArgs e)
        {
            Setting = !Setting;
            if (SettingChanged != null)
            {
                SettingChanged(this);
            }
        }
    }
}
