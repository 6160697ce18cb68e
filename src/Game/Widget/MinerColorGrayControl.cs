using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// Greys out a miner picture: with IsEnabled false every widget on this object and below is
    /// tinted gray (used for miners that cannot be bought yet); IsEnabled true gives each widget
    /// back the colour it had.
    /// </summary>
    public class MinerColorGrayControl : MonoBehaviour
    {
        /// <summary>Tint used while disabled.</summary>
        public Color grayColor = new Color(0.45f, 0.45f, 0.45f, 1f);

        private bool mIsEnabled = true;
        private UIWidget[] mWidgets;
        private Color[] mColors;

        public bool IsEnabled
        {
            get { return mIsEnabled; }
            set
            {
                if (mIsEnabled == value)
                {
                    return;
                }
                mIsEnabled = value;
                if (!value)
                {
                    // The colours are taken as they are now, so a later enable restores them.
                    mWidgets = GetComponentsInChildren<UIWidget>(true);
                    mColors = new Color[mWidgets.Length];
                    for (int i = 0; i < mWidgets.Length; i++)
                    {
                        mColors[i] = mWidgets[i].color;
                        Color gray = grayColor;
                        gray.a = mColors[i].a;
                        mWidgets[i].color = gray;
                    }
                }
                else if (mWidgets != null)
                {
                    for (int i = 0; i < mWidgets.Length; i++)
                    {
                        if (mWidgets[i] != null)
                        {
                            mWidgets[i].color = mColors[i];
                        }
                    }
                    mWidgets = null;
                    mColors = null;
                }
            }
        }
    }
}
