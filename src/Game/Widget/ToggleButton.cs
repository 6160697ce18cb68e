/*
 * Toggle button for NGUI that swaps one sprite, its size and its label style between normal,
 * pressed (selected) and disabled looks. Whether it is enabled comes from the attached Collider,
 * and IsSelected holds the toggle state; changing either calls Refresh, which prefers the selected
 * look, then enabled, then disabled, and grays the object only when it is neither. GroupIndex
 * picks the input behaviour: below zero the button is selected only while held down, zero toggles
 * on each click, and above zero a click can select but never deselect. Selection changes raise
 * OnChange.
 */
#region using

using Assets.Scripts.Core.Audio;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.UI.Event;
using static CSS;
using UnityEngine;

#endregion

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// NGUI 切图实现的标准按钮
    /// 切图结构：Normal+Active
    /// </summary>
    [AddComponentMenu("NGUI/Simple/Toggle Button")]
    public class ToggleButton : UIWidgetContainer
    {
        //状态切换组索引，默认独立
        public int GroupIndex = -1;
        /// <summary>
        /// Sprite whose name, size and pivot Refresh rewrites; Refresh does nothing while this is
        /// null.
        /// </summary>
        public UISprite SkinTarget;
        public UIWidget.Pivot spritePivot = UIWidget.Pivot.Center;

        public string NormalSkinSprite = null;
        public string PressedSkinSprite = null;
        public string DisabledSkinSprite = null;

        /// <summary>
        /// Zero means keep the sprite's current width and height for that state.
        /// </summary>
        public Vector2 NormalSpriteSize = Vector2.zero;
        public Vector2 PressedSpriteSize = Vector2.zero;
        public Vector2 DisabledSpriteSize = Vector2.zero;

        /// <summary>
        /// Styles.None skips the label restyle for that state.
        /// </summary>
        public Styles NormalColor = Styles.TOGGLE_BUTTON_UP_STYLE;
        public Styles PressedColor = Styles.TOGGLE_BUTTON_DOWN_STYLE;
        public Styles DisabledColor = Styles.LABEL_BROWN_STYLE;

        /// <summary>
        /// -1 marks that no depth was set; Start only reapplies a depth other than -1.
        /// </summary>
        private int mDepth = -1;
        private UILabel targetLabel;

        private bool mIsSelected;

        public bool mIsNeedRefresh = false;
        private string mLabelContent;

        public void SetNormalSkinSprite(string name)
        {
            NormalSkinSprite = name;
            Refresh();
        }

        public void SetPressedSkinSprite(string name)
        {
            PressedSkinSprite = name;
            Refresh();
        }

        public void SetDisabledSkinSprite(string name)
        {
            DisabledSkinSprite = name;
            Refresh();
        }

        public bool isEnabled
        {
            get
            {
                // Without a Collider the button reads as disabled, and the setter does nothing.
                var col = GetComponent<Collider>();
                return col && col.enabled;
            }

            set
            {
                var col = GetComponent<Collider>();
                if (!col) return;

                if (col.enabled != value)
                {
                    col.enabled = value;
                    Refresh();
                }
            }
        }

        public bool IsSelected
        {
            get { return this.mIsSelected; }

            set
            {
                // Assigning the current value triggers neither Refresh nor OnChange.
                if (mIsSelected != value)
                {
                    mIsSelected = value;
                    Refresh();

                    if (OnChange != null)
                    {
                        OnChange(this);
                    }
                }
            }
        }

        public int Depth
        {
            get { return this.mDepth; }

            set
            {
                mDepth = value;
                // Numbers every UIWidget in this tree, inactive ones too, upward from value in
                // GetComponentsInChildren order rather than by existing depth: value 10 with three
                // widgets gives 10, 11, 12.
                UIWidget[] widgets = gameObject.GetComponentsInChildren<UIWidget>(true);

                int dep = this.Depth;
                foreach (UIWidget w in widgets)
                {
                    w.depth = dep;
                    dep++;
                }
            }
        }

        private void Start()
        {
            // for pressed scale
            var scale = gameObject.GetComponentInChildren<UIButtonScale>();
            if (scale)
            {
                // Both hover and pressed scale are forced to 0.9 on every axis.
                scale.hover = scale.pressed = new Vector3(0.9f, 0.9f, 0.9f);
            }
            // Runs the Depth setter again so widgets present at Start are renumbered from the
            // stored depth.
            if (mDepth != -1)
            {
                this.Depth = mDepth;
            }
            Refresh();
        }

        private void OnEnable()
        {
            if (SkinTarget != null)
            {
                Refresh();
            }
        }

        private void OnPress(bool pressed)
        {
            // For standalone buttons selection follows the press: true on press down, false on
            // release, each change raising OnChange.
            if (this.isEnabled && GroupIndex < 0)
            {
                IsSelected = pressed;
            }
        }

        private void OnClick()
        {
            if (!this.isEnabled) return;

            // Grouped buttons are only switched on here; switching one off happens only through
            // IsSelected from other code.
            if (GroupIndex > 0)
            {
                // not allowed to cancle
                if (!IsSelected)
                {
                    IsSelected = true;
                }
            }
            else if (GroupIndex == 0)
            {
                IsSelected = !IsSelected;
            }

            // default mouse effect
            UIMouseClick mouseClick = GetComponentInChildren<UIMouseClick>();
            // The default click sound plays only when no UIMouseClick is found among the children.
            if (mouseClick == null)
            {
                AudioManager.Instance.PlayUISound(UISoundAudioDefine.AudioUISoundType.OnClick);
            }
        }

        public virtual void Refresh()
        {
            if (SkinTarget != null)
            {
                SkinTarget.pivot = this.spritePivot;

                if (IsSelected)
                {
                    SetPressed();
                }
                else if (isEnabled)
                {
                    SetNormal();
                }
                else
                {
                    SetDisabled();
                }

                // Gray only when neither selected nor enabled, so a selected but disabled button
                // keeps its pressed look without gray.
                StyleManager.Singleton.SetButtonGray(gameObject, !IsSelected && !isEnabled);
            }
        }

        public void SetNormal()
        {
            // The normal sprite is also the fallback for the pressed and disabled states when
            // their names are null.
            SkinTarget.spriteName = NormalSkinSprite;

            if (this.NormalSpriteSize != Vector2.zero)
            {
                SkinTarget.width = (int) this.NormalSpriteSize.x;
                SkinTarget.height = (int) this.NormalSpriteSize.y;
            }

            // The first UILabel in the tree is found on first use and cached for later states and
            // for Label.
            if (targetLabel == null)
                targetLabel = GetComponentInChildren<UILabel>();

            if (targetLabel == null || NormalColor == Styles.None) return;

            StyleManager.Singleton.ResetLabelStyle(this.NormalColor, targetLabel);
        }

        public void SetPressed()
        {
            SkinTarget.spriteName = PressedSkinSprite ?? NormalSkinSprite;

            if (this.PressedSpriteSize != Vector2.zero)
            {
                SkinTarget.width = (int) this.PressedSpriteSize.x;
                SkinTarget.height = (int) this.PressedSpriteSize.y;
            }

            if (targetLabel == null)
                targetLabel = GetComponentInChildren<UILabel>();

            if (targetLabel == null || PressedColor == Styles.None) return;
            StyleManager.Singleton.ResetLabelStyle(this.PressedColor, targetLabel);
        }

        public void SetDisabled()
        {
            SkinTarget.spriteName = DisabledSkinSprite ?? NormalSkinSprite;

            if (this.DisabledSpriteSize != Vector2.zero)
            {
                SkinTarget.width = (int) this.DisabledSpriteSize.x;
                SkinTarget.height = (int) this.DisabledSpriteSize.y;
            }

            if (targetLabel == null)
                targetLabel = GetComponentInChildren<UILabel>();

            if (targetLabel == null || DisabledColor == Styles.None) return;
            StyleManager.Singleton.ResetLabelStyle(this.DisabledColor, targetLabel);
        }

        public string Label
        {
            get { return this.mLabelContent; }

            set
            {
                // Text is written only when the value changes; without a UILabel the value is
                // still stored.
                if (this.mLabelContent != value)
                {
                    mLabelContent = value;
                    if (targetLabel == null)
                        targetLabel = GetComponentInChildren<UILabel>();

                    if (targetLabel != null)
                    {
                        targetLabel.text = this.mLabelContent;
                    }
                }
            }
        }

        public event System.Action<ToggleButton> OnChange;
    }
}
