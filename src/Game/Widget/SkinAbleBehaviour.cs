/*
 * Keeps one child named "Skin", cloned from a serialized prefab, and mirrors the serialized width,
 * height and depth onto it. Setting Skin destroys any current instance, clones the new prefab
 * under this transform at unit scale and zero local offset, then calls the InitSkin hook before
 * ResetProperty reapplies the stored size and depth. Awake reattaches to a "Skin" child already
 * present in the hierarchy and calls InitSkin without resizing. SearchChildComponent and
 * SearchChildComponents look only inside that instance.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Game.Widget {
    [ExecuteInEditMode]
    public class SkinAbleBehaviour : MonoBehaviour {
        /// <summary>
        ///     皮肤缓存
        /// </summary>
        [SerializeField, HideInInspector]
        private GameObject mSkinPrefab;

        /// <summary>
        /// Serialized copies of the size and depth; ResetProperty reads them back after a new skin
        /// is created, and a width or height of zero leaves the skin's own size.
        /// </summary>
        [HideInInspector, SerializeField] private int mDepth;
        [HideInInspector, SerializeField] private int mWidth;
        [HideInInspector, SerializeField] private int mHeight;
        /// <summary>
        /// Live clone of mSkinPrefab under this object; null until Skin is set or Awake finds a
        /// child named Skin.
        /// </summary>
        protected GameObject SkinInstance;
        /// <summary>
        /// Cached UIWidget on the skin root; Width and Height push their values to it, and only
        /// store them when the root has none.
        /// </summary>
        private UIWidget mSkinWidget;

        private void Awake() {
            var t = gameObject.transform.Find("Skin");
            if (t != null) {
                SkinInstance = t.gameObject;
                mSkinWidget = SkinInstance.GetComponent<UIWidget>();
                InitSkin();
            }
        }

        private void ResetProperty() {
            if (mWidth != 0) {
                Width = mWidth;
            }
            if (mHeight != 0) {
                Height = mHeight;
            }
            // Depth is clamped to at least 1, so an unset depth of 0 and a depth of -5 both become
            // 1.
            Depth = Math.Max(1, mDepth);
        }

        public virtual GameObject Skin {
            get { return mSkinPrefab; }
            set {
                if (SkinInstance != null) {
                    // DestroyImmediate removes the instance at once, which also works in edit
                    // mode; the prefab reference and widget cache are cleared along with it.
                    DestroyImmediate(SkinInstance, true);
                    SkinInstance = null;
                    mSkinPrefab = null;
                    mSkinWidget = null;
                }
                mSkinPrefab = value;
                if (mSkinPrefab != null) {
                    SkinInstance =
                        Instantiate(mSkinPrefab, transform.position, transform.rotation) as GameObject;
                    if (SkinInstance != null) {
                        // The fixed name lets Awake find this instance again through
                        // transform.Find.
                        SkinInstance.name = "Skin";
                        SkinInstance.transform.parent = transform;
                        SkinInstance.transform.localScale = Vector3.one;
                        SkinInstance.transform.localPosition = Vector3.zero;
                        mSkinWidget = SkinInstance.GetComponent<UIWidget>();
                        InitSkin();
                        ResetProperty();
                    }
                }
            }
        }

        protected virtual void InitSkin() {}

        public bool IsActive {
            // Unity's implicit bool makes a destroyed instance read as inactive instead of
            // throwing.
            get { return SkinInstance && SkinInstance.activeSelf; }
            set { if (SkinInstance != null) SkinInstance.SetActive(value); }
        }

        public virtual int Width {
            get { return mWidth; }
            set {
                mWidth = value;
                if (mSkinWidget != null) {
                    mSkinWidget.width = value;
                }
            }
        }

        public virtual int Height {
            get { return mHeight; }
            set {
                mHeight = value;
                if (mSkinWidget != null) {
                    mSkinWidget.height = value;
                }
            }
        }

        public int Depth {
            get { return mDepth; }
            set {
                mDepth = value;
                // Renumbers every UIWidget under this object, inactive ones included, in their
                // existing depth order starting at value: depths 5, 2, 9 with value 10 become 11,
                // 10, 12.
                var widgets = gameObject.GetComponentsInChildren<UIWidget>(true);
                Array.Sort(widgets, SortWidget);
                for (var i = 0; i < widgets.Length; i++) {
                    var widget = widgets[i];
                    widget.depth = value + i;
                }
            }
        }

        private int SortWidget(UIWidget left, UIWidget right) {
            return left.depth.CompareTo(right.depth);
        }

        /// <summary>
        /// Returns null when there is no skin; with no name it returns the first T anywhere in the
        /// skin tree, otherwise only a component on the child FindChild locates.
        /// </summary>
        public T SearchChildComponent<T>(string childName = null) where T : Component {
            if (SkinInstance == null) return default(T);
            if (childName == null) {
                return SkinInstance.transform.GetComponentInChildren<T>();
            }
            else {
                var t = SkinInstance.transform.FindChild(childName);
                return t != null ? t.GetComponent<T>() : default(T);
            }
        }

        /// <summary>
        /// Returns null, not an empty array, when there is no skin or the named child is missing;
        /// includeInactive applies only to the unnamed search over the whole skin tree.
        /// </summary>
        public T[] SearchChildComponents<T>(bool includeInactive = false, string childName = null) where T : Component {
            if (SkinInstance == null) return null;
            if (childName == null) {
                return SkinInstance.transform.GetComponentsInChildren<T>(includeInactive);
            }
            var t = SkinInstance.transform.FindChild(childName);
            return t != null ? t.GetComponents<T>() : null;
        }
    }
}
