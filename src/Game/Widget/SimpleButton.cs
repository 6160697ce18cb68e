using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// The common text button: a ToggleButton (label, state sprites, enabled state, group index)
    /// that can also be shown or hidden as a whole.
    /// </summary>
    public class SimpleButton : ToggleButton
    {
        /// <summary>Whether the button's object is switched on.</summary>
        public bool IsActive
        {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }
    }
}
