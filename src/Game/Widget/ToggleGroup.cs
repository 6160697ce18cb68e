using System;
using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// Tabs: the ToggleButtons under this object, in child order, of which at most one is
    /// selected. Clicking a tab selects it (a selected tab cannot be clicked off); SelectIndex
    /// selects by index. OnChange runs whenever the selected index changes.
    /// </summary>
    public class ToggleGroup : MonoBehaviour
    {
        public event Action OnChange;

        private ToggleButton[] mButtons;
        private int mSelectIndex = -1;
        private bool mIsUpdating;

        /// <summary>
        /// Index of the selected tab, -1 for none. Setting the index already selected does
        /// nothing; ResetSelectIndex first to raise OnChange for it again.
        /// </summary>
        public int SelectIndex
        {
            get { return mSelectIndex; }
            set
            {
                if (value == mSelectIndex)
                {
                    return;
                }
                mSelectIndex = value;
                ApplySelection();
                if (OnChange != null)
                {
                    OnChange();
                }
            }
        }

        /// <summary>Clears the selection without raising OnChange.</summary>
        public void ResetSelectIndex()
        {
            mSelectIndex = -1;
            ApplySelection();
        }

        private void Awake()
        {
            CollectButtons();
        }

        private ToggleButton[] CollectButtons()
        {
            if (mButtons == null)
            {
                mButtons = GetComponentsInChildren<ToggleButton>(true);
                for (int i = 0; i < mButtons.Length; i++)
                {
                    // Group members select on click and never deselect themselves.
                    mButtons[i].GroupIndex = 1;
                    mButtons[i].OnChange += OnButtonChange;
                }
            }
            return mButtons;
        }

        private void OnButtonChange(ToggleButton button)
        {
            if (mIsUpdating || !button.IsSelected)
            {
                return;
            }
            SelectIndex = Array.IndexOf(mButtons, button);
        }

        /// <summary>Marks only the tab at the selected index, without re-entering the handlers.</summary>
        private void ApplySelection()
        {
            ToggleButton[] buttons = CollectButtons();
            mIsUpdating = true;
            try
            {
                for (int i = 0; i < buttons.Length; i++)
                {
                    buttons[i].IsSelected = i == mSelectIndex;
                }
            }
            finally
            {
                mIsUpdating = false;
            }
        }
    }
}
