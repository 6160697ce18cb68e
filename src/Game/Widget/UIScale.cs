/*
 * Stretches a UIWidget once, at Start, when the screen's height-to-width ratio is below the design
 * ratio from LayerManager. It scales width, height or both by the ratio of the two ratios, rounded
 * up.
 */
using UnityEngine;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.Manager;

namespace Assets.Scripts.Game.Widget
{
    class UIScale : MonoBehaviour
    {
        public ScaleType scaleType = ScaleType.Both;

        public enum ScaleType
        {
            OnlyWidth,
            OnlyHeight,
            Both
        }

        void Start()
        {
            UIWidget wid = base.GetComponent<UIWidget>();
            int srcWidth = LayerManager.Instance.originalWidth;
            int srcHeight = LayerManager.Instance.originalHeight;
            int curWidth = Screen.width;
            int curHeight = Screen.height;
            float srcProportion = (float)srcHeight / (float)srcWidth;
            float curProportion = (float)curHeight / (float)curWidth;

            // A screen as tall or taller in proportion, or a missing widget, leaves the size
            // unchanged.
            if (srcProportion > curProportion && wid != null)
            {
                // Design 640x1136 (1.775) on a 768x1024 screen (1.333) gives 1.331, so a width of
                // 100 becomes 134.
                float scale = srcProportion / curProportion;

                if (scaleType == ScaleType.OnlyWidth || scaleType == ScaleType.Both)
                {
                    wid.width = Mathf.CeilToInt(wid.width * scale);
                }

                if (scaleType == ScaleType.OnlyHeight || scaleType == ScaleType.Both)
                {
                    wid.height = Mathf.CeilToInt(wid.height * scale);
                }
            }
        }
    }
}
