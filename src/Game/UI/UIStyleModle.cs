/*
 * Applies a CSS preset to a UI object. ResetStype stores the type, style and target, then
 * UpdateStyle maps the style's enum name to the CSS constant of that name by reflection. It parses
 * that constant into a StyleSheet and dispatches on its type to the label or sprite setter.
 */
using UnityEngine;
using System.Reflection;

namespace Assets.Scripts.Game.UI
{
    public class UIStyleModle
    {
        private CSS.Styles Name;
        private Object Target;
        private string Type;
        
        public UIStyleModle()
        {
            
        }
        
        /// <summary>
        /// The fields are overwritten on every call, and StyleManager shares one instance, so each
        /// call fully replaces the previous request.
        /// </summary>
        public void ResetStype(string type, CSS.Styles style, Object target)
        {
            Name = style;
            Target = target;
            Type = type;
            UpdateStyle();
        }
        
        private void UpdateStyle()
        {
            StyleSheet temStyle = new StyleSheet();
            temStyle.type = Type;
            string styleName = Name.ToString();
            if (styleName != "None")
            {
                CSS styleCla = new CSS();
                // Constants are static fields, so the Static flag is what finds them, and GetValue
                // ignores the instance for static fields. For example, LABEL_RED_STYLE yields
                // CSS.LABEL_RED_STYLE, while a name with no constant leaves styleField null and
                // nothing is applied.
                FieldInfo styleField = styleCla.GetType().GetField(styleName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static);
                if (styleField != null)
                {
                    temStyle.ParseFromStyleString((string)styleField.GetValue(styleCla));
                    // Target is cast to match the type, so a mismatched object throws
                    // InvalidCastException; any other type does nothing.
                    switch (temStyle.type)
                    {
                        case "label":
                            {
                                SetUIStyle(temStyle, (UILabel)Target);
                                break;
                            }
                        case "sprite":
                            {
                                SetSpriteStyle(temStyle, (UISprite)Target);
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }
            }
        }
        
        private void SetUIStyle(StyleSheet css, UILabel label)
        {
            //文字颜色
            label.color = css.color;
            //效果样式
            label.effectStyle = css.effectStyle;
            //立体风格阴影颜色
            label.effectColor = css.effectColor;
            //字体是否为渐变色
            label.applyGradient = css.gradient;
            //渐变效果 -- 顶部颜色
            label.gradientTop = css.topColor;
            //渐变效果 -- 底部颜色
            label.gradientBottom = css.bottomColor;
           
            
        }
        private void SetSpriteStyle(StyleSheet css, UISprite sprite)
        {
            sprite.color = css.color;
        }
        
    }
}
