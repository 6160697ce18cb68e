/*
 * An avatar made of a portrait image over a background frame, loaded from the
 * Home/UIPlayerImageItem prefab. SetData asks FriendManager to show the portrait and picks the
 * frame sprite by VIP state. The write-only Size and Depth properties size and stack the two parts
 * relative to each other.
 */
using Assets.Scripts.Core.World.UI;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Home
{
    class UIPlayerImageItem : UIView
    {
        #region 组件
        // 人物头像
        private Widget.Image charIconImage;
        // 人物头像背景
        private UISprite charBgSprite;
        #endregion

        public UIPlayerImageItem()
        {
            Load("Home/UIPlayerImageItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            // 人物头像
            charIconImage = FindChildComponent<Widget.Image>("Image_CharIcon");
            // 人物头像背景
            charBgSprite = FindChildComponent<UISprite>("Sprite_CharBg");
        }

        public void SetData(int icon, string userId = "", bool isVip = false, bool isMySelf = false)
        {
            Manager.FriendManager.Singleton.ShowCharIcon(charIconImage, icon, userId, isMySelf);
            charBgSprite.spriteName = Manager.RoleManager.Singleton.GetSpriteByVIP(isVip);
        }

        public int Size
        {
            set
            {
                if (charIconImage != null)
                {
                    var designHeight = 93;
                    var designWidth = 124;
                    // The frame keeps a 124:93 ratio to the icon, which is exactly 4/3; for size
                    // 96 the icon is 96x96 and the frame is (int)(96 * 4/3) = 128 square.
                    var designRatio = (float)designWidth / (float)designHeight;
                    var size = value;

                    charIconImage.Texture.width = size;
                    charIconImage.Texture.height = size;

                    charBgSprite.height = charBgSprite.width = (int)(size * designRatio);
                }
            }
        }

        public int Depth
        {
            set
            {
                if (charBgSprite != null)
                {
                    charBgSprite.depth = value;
                }
                if (charIconImage != null)
                {
                    // The icon takes one depth above the frame so it draws on top; for example,
                    // Depth 33 gives the frame 33 and the icon 34.
                    charIconImage.Texture.depth = value + 1;
                }
            }
        }
    }
}
