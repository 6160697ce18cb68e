/*
 * A tweened info window about stars with two content sections, each holding a title and two rows
 * of icon and text. The sections and rows wrap child objects that already exist (Content1,
 * Content2, Item1, Item2) by assigning them as ViewRoot, instead of loading a prefab.
 * OnInitComponents fills every text from the menu language table with fixed icon sprite names. The
 * close button hides the window.
 */
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.UI;
using System;

namespace Assets.Scripts.Game.Moudles.Home
{
    class WindowAboutStar : Widget.TweenWindow
    {
        private ContentAboutStar content1;
        private ContentAboutStar content2;

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            content1 = new ContentAboutStar(FindChild("Content1"));
            content2 = new ContentAboutStar(FindChild("Content2"));

            content1.Title = Lang.GetValue(MoudleName.menu, "starTitle1");
            content1.SetItem1("icon_worker", Lang.GetValue(MoudleName.menu, "starDesc1"));
            content1.SetItem2("icon_robot", Lang.GetValue(MoudleName.menu, "starDesc2"));

            content2.Title = Lang.GetValue(MoudleName.menu, "starTitle2");
            content2.SetItem1("icon_123", Lang.GetValue(MoudleName.menu, "starDesc3"));
            content2.SetItem2("icon_star", Lang.GetValue(MoudleName.menu, "starDesc4"));

            AddChildMouseClickEvent("IconButton_Close", OnClose);
        }

        private void OnClose(System.Object sender, EventArgs e)
        {
            // Closing only hides the window.
            this.Hide();
        }
    }

    class ContentAboutStar : UIWindow
    {
        private UILabel titleLabel;
        private UIAboutStarItem starItem1;
        private UIAboutStarItem starItem2;

        public ContentAboutStar(UnityEngine.GameObject obj)
        {
            // Adopts the given GameObject as its root instead of calling Load.
            ViewRoot = obj;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            titleLabel = FindChildComponent<UILabel>("Label_ContentTitle");

            // Item1 and Item2 become rows whose content arrives later through SetItem1 and
            // SetItem2.
            starItem1 = new UIAboutStarItem(FindChild("Item1"));
            starItem2 = new UIAboutStarItem(FindChild("Item2"));
        }

        public string Title
        {
            set
            {
                titleLabel.text = value;
            }
        }

        public void SetItem1(string spriteName, string content)
        {
            starItem1.SetData(spriteName, content);
        }

        public void SetItem2(string spriteName, string content)
        {
            starItem2.SetData(spriteName, content);
        }
    }

    class UIAboutStarItem : UIView
    {
        private UILabel descLabel;
        private UISprite funcSprite;

        public UIAboutStarItem(UnityEngine.GameObject obj)
        {
            ViewRoot = obj;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            descLabel = FindChildComponent<UILabel>("Label_Desc");
            funcSprite = FindChildComponent<UISprite>("Sprite_Func");
        }

        public void SetData(string spriteName, string content)
        {
            // Sets the row's icon by sprite name and its description text.
            funcSprite.spriteName = spriteName;
            descLabel.text = content;
        }
    }
}
