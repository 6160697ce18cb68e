using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// A caption and a value shown side by side: Title goes to the "Label_Title" label and Content
    /// to the "Label_Content" label of its skin (or of the object itself when it has no skin).
    /// </summary>
    public class SimpleLabel : SkinAbleBehaviour
    {
        private string mTitle;
        private string mContent;
        private UILabel mTitleLabel;
        private UILabel mContentLabel;

        public string Title
        {
            get { return mTitle; }
            set
            {
                mTitle = value;
                UILabel label = FindLabel(ref mTitleLabel, "Label_Title");
                if (label != null)
                {
                    label.text = value;
                }
            }
        }

        public string Content
        {
            get { return mContent; }
            set
            {
                mContent = value;
                UILabel label = FindLabel(ref mContentLabel, "Label_Content");
                if (label != null)
                {
                    label.text = value;
                }
            }
        }

        /// <summary>A new skin gets the texts already set.</summary>
        protected override void InitSkin()
        {
            base.InitSkin();
            mTitleLabel = null;
            mContentLabel = null;
            if (mTitle != null)
            {
                Title = mTitle;
            }
            if (mContent != null)
            {
                Content = mContent;
            }
        }

        private UILabel FindLabel(ref UILabel cache, string childName)
        {
            if (cache != null)
            {
                return cache;
            }
            cache = SearchChildComponent<UILabel>(childName);
            if (cache == null)
            {
                Transform child = transform.Find(childName);
                if (child != null)
                {
                    cache = child.GetComponent<UILabel>();
                }
            }
            return cache;
        }
    }
}
