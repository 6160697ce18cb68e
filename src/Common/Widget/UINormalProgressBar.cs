/*
 * A progress bar widget that keeps min, current and max integers and copies them into a UISlider
 * on the same object and a UILabel on the child named LabelState. Every property setter calls
 * UpdateLabelState. With ExecuteInEditMode, the first refresh in Awake also runs in the editor.
 */
using UnityEngine;
using System;

namespace Assets.Scripts.Common.Widget
{
    [ExecuteInEditMode]
    public class UINormalProgressBar : MonoBehaviour
    {
        [SerializeField, HideInInspector]
        int mMinValue;

        [HideInInspector, SerializeField]
        int mCurrentValue = 50;

        [SerializeField, HideInInspector]
        int mMaxValue = 100;


        private UISlider mSlider;
        private UILabel mLabelState;
        void Awake()
        {
            mSlider = gameObject.GetComponent<UISlider>();
            // Transform.FindChild returns null when LabelState is missing, and GetComponent then
            // throws, so that child must exist.
            mLabelState = transform.FindChild("LabelState").GetComponent<UILabel>();
            UpdateLabelState();
        }

        public int MinValue
        {
            get
            {
                return mMinValue;
            }
            set
            {
                mMinValue = value;
                UpdateLabelState();
            }
        }

        public int CurrentValue
        {
            get
            {
                return mCurrentValue;
            }
            set
            {
                mCurrentValue = value;
                UpdateLabelState();
            }
        }

        public int MaxValue
        {
            get
            {
                return mMaxValue;
            }
            set
            {
                mMaxValue = value;
                UpdateLabelState();
            }
        }

        private void UpdateLabelState()
        {
            // The slider gets (current - min) / (max - min), capped at 1 but not floored: min 0,
            // current 150 and max 100 give 1.5, shown as 1.
            float _tempCurrentValue = Convert.ToSingle(mCurrentValue - mMinValue);
            float _tempMaxValue = Convert.ToSingle(mMaxValue - mMinValue);
            if (mSlider != null)
            {
                mSlider.value = Math.Min(_tempCurrentValue / _tempMaxValue, 1);
            }
            if (mLabelState != null)
            {
                // The label shows the raw values without subtracting min, e.g. 150/100.
                mLabelState.text = mCurrentValue + "/" + mMaxValue;
            }
        }


    }
}
