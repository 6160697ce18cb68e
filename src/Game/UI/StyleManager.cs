/*
 * Eagerly created singleton that applies CSS label presets through one shared UIStyleModle. It
 * also tints every NGUI UISprite and UITexture under a GameObject, inactive children included, for
 * a gray or normal look.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Game.UI
{
    public class StyleManager
    {
        private StyleManager() { }

        private UIStyleModle m_UIModel = new UIStyleModle();

        static StyleManager sInstance = new StyleManager();
        static public StyleManager Singleton
        {
            get { return sInstance; }
        }

        /// <summary>
        /// After this, Singleton returns null; nothing in this class creates a new instance.
        /// </summary>
        public static void DropInstance()
        {
            sInstance = null;
        }

        public void ResetLabelStyle(CSS.Styles style, UnityEngine.Object target)
        {
            // The "label" type makes UIStyleModle cast target to UILabel, so any other object type
            // throws InvalidCastException.
            m_UIModel.ResetStype("label", style, target);
        }

        /// <summary>
        /// 设置物体灰阶或正常状态
        /// </summary>
        /// <param name="obj">需要修改的</param>
        /// <param name="isGray">是否灰阶</param>
        public void SetObjectGray(GameObject obj, bool isGray)
        {
            UISprite[] uiSprites = obj.GetComponentsInChildren<UISprite>(true);
            foreach (UISprite uiSprite in uiSprites)
            {
                Color color = uiSprite.color;
                // Gray writes fixed values (0.12, 0.04, 0.03, alpha 0.4) and normal writes 1 to
                // every channel, so prior tints are not kept. A sprite at (0.5, 0.5, 0.5, 0.8)
                // that is grayed and restored ends at (1, 1, 1, 1).
                color.r = isGray ? 0.12f : 1;
                color.g = isGray ? 0.04f : 1;
                color.b = isGray ? 0.03f : 1;
                color.a = isGray ? 0.4f : 1;
                uiSprite.color = color;
            }
            UITexture[] uiTextures = obj.GetComponentsInChildren<UITexture>(true);
            foreach (UITexture uiTexture in uiTextures)
            {
                Color color = uiTexture.color;
                color.r = isGray ? 0.12f : 1;
                color.g = isGray ? 0.04f : 1;
                color.b = isGray ? 0.03f : 1;
                color.a = isGray ? 0.4f : 1;
                uiTexture.color = color;
            }
        }
        /// <summary>
        /// 设置物体灰阶或正常状态
        /// </summary>
        /// <param name="obj">需要修改的</param>
        /// <param name="isGray">是否灰阶</param>
        public void SetButtonGray(GameObject obj, bool isGray)
        {
            UISprite[] uiSprites = obj.GetComponentsInChildren<UISprite>(true);
            foreach (UISprite uiSprite in uiSprites)
            {
                Color color = uiSprite.color;
                // Only the red channel changes: gray sets it to 0 and normal sets it to 1, so (1,
                // 1, 1, 1) becomes (0, 1, 1, 1) while green, blue and alpha keep their values.
                color.r = isGray ? 0f : 1;
                uiSprite.color = color;
            }
            UITexture[] uiTextures = obj.GetComponentsInChildren<UITexture>(true);
            foreach (UITexture uiTexture in uiTextures)
            {
                Color color = uiTexture.color;
                color.r = isGray ? 0f : 1;
                uiTexture.color = color;
            }
        }
    }
}
