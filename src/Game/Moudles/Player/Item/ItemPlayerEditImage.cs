/*
 * List entry in the player-info edit window. It shows a RoleTemplate as a head icon or as a flag,
 * depending on the static WindowPlayerInfo.selectType, and shows a state sprite while the entry is
 * selected.
 */
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Player.Item
{
    /// <summary>
    /// 玩家信息修改中的头像列表
    /// </summary>
    public class ItemPlayerEditImage : ListItem
    {
        private Image infoImage;//头像
        private UISprite stateSprite;//选中状态
        private RoleTemplate personData;

        public ItemPlayerEditImage()
        {
            this.Load("PlayerInfo/Item_Image");
        }

        protected override void OnInitComponents()
        {
            infoImage = this.FindChildComponent<Image>("InfoImage");
            stateSprite = this.FindChildComponent<UISprite>("StateImage");
            AddMouseClickEvent(ViewRoot, this.OnItemClick);
        }

        protected override void OnData()
        {
            // The state sprite is hidden on every rebind so a reused entry starts unselected;
            // OnState shows it again from IsSelected.
            stateSprite.gameObject.SetActive(false);
            personData = Data as RoleTemplate;
            // Data that is not a RoleTemplate leaves the image as it was.
            if (personData == null)
            {
                return;
            }

            // A selectType of 0 shows the head icon at 90x90; any other value shows the flag at
            // 64x46.
            if (WindowPlayerInfo.selectType == 0)
            {
                infoImage.Source = ResourcePath.GetCharHeadIcon(personData.imageHead);
                infoImage.Width = 90;
                infoImage.Height = 90;
            }
            else
            {
                infoImage.Source = ResourcePath.GetFlagImage(personData.imageFlag);
                infoImage.Width = 64;
                infoImage.Height = 46;
            }
        }

        protected override void OnState()
        {
            stateSprite.gameObject.SetActive(IsSelected);
        }

    }
}
