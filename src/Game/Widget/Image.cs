using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// Shows a texture loaded by resource path on the UITexture of its object. Source is the
    /// path; null or empty clears the picture.
    /// </summary>
    public class Image : MonoBehaviour
    {
        private UITexture mTexture;
        private string mSource;

        /// <summary>The UITexture that draws the picture (added when the object has none).</summary>
        public UITexture Texture
        {
            get
            {
                if (mTexture == null)
                {
                    mTexture = GetComponent<UITexture>();
                    if (mTexture == null)
                    {
                        mTexture = gameObject.AddComponent<UITexture>();
                    }
                }
                return mTexture;
            }
        }

        /// <summary>
        /// Resource path of the picture, e.g. "Icon/planets/flags/flag_1". Setting it loads the
        /// texture at once; null or empty removes it.
        /// </summary>
        public string Source
        {
            get { return mSource; }
            set
            {
                mSource = value;
                if (string.IsNullOrEmpty(value))
                {
                    Texture.mainTexture = null;
                    return;
                }
                Texture.mainTexture = Resources.Load<Texture>(value);
            }
        }

        public int Width
        {
            get { return Texture.width; }
            set { Texture.width = value; }
        }

        public int Height
        {
            get { return Texture.height; }
            set { Texture.height = value; }
        }

        /// <summary>Sizes the widget to the loaded texture's own pixel size.</summary>
        public void Snap()
        {
            Texture.MakePixelPerfect();
        }
    }
}
