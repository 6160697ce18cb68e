using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// A picture button: shrinks a little while it is held down and springs back when released.
    /// Its click itself is heard through the UIMouseClick the window adds to the same object.
    /// </summary>
    public class IconButton : UIWidgetContainer
    {
        /// <summary>Scale factor while pressed.</summary>
        public float pressedScale = 0.9f;

        private Vector3 mNormalScale = Vector3.one;
        private bool mIsPressed;

        private void OnPress(bool isPressed)
        {
            if (!enabled || isPressed == mIsPressed)
            {
                return;
            }
            mIsPressed = isPressed;
            if (isPressed)
            {
                mNormalScale = transform.localScale;
                transform.localScale = mNormalScale * pressedScale;
            }
            else
            {
                transform.localScale = mNormalScale;
            }
        }

        /// <summary>A button switched off while held is released, so it does not stay small.</summary>
        private void OnDisable()
        {
            if (mIsPressed)
            {
                mIsPressed = false;
                transform.localScale = mNormalScale;
            }
        }
    }
}
