/*
 * A selectable row for one out-of-game friend in the request list. It loads the row prefab, shows
 * the friend's name, VIP mark, choice flag and energy bonus, and flips the choice on click. The
 * flag is written back into the shared FaceBookPlayerData object, so the owning window reads
 * selections straight from its data list.
 */
using System;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Friend
{
    class UIRequestRewardItem : ListItem
    {
        UILabel addEnergyLabel;
        UILabel nameLabel;
        SelectBox selectBox;
        FaceBookPlayerData friendData;
       
        UISprite vipSprite;

        public UIRequestRewardItem()
        {
            Load("Friend/UIRequestRewardItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            addEnergyLabel = FindChildComponent<UILabel>("Label_AddEnergy");
            nameLabel = FindChildComponent<UILabel>("Label_Name");
            selectBox = FindChildComponent<SelectBox>("SelectBox");
            vipSprite = FindChildComponent<UISprite>("Sprite_Vip");
            AddMouseClickEvent(ViewRoot, OnItemClick);
        }

        protected override void OnItemClick(object sender, EventArgs e)
        {
            selectBox.IsSelect = !selectBox.IsSelect;
            // Storing the choice on the data object keeps it when rows are rebuilt, because OnData
            // restores the box from isChoose.
            friendData.isChoose = selectBox.IsSelect;
            base.OnItemClick(sender, e);
        }
        protected override void OnData()
        {
            friendData = Data as FaceBookPlayerData;

          
            vipSprite.gameObject.SetActive(friendData.isvip);
            nameLabel.text = RoleManager.Singleton.GetNameByLength(friendData.name);
            selectBox.IsSelect = friendData.isChoose;
            addEnergyLabel.text = "+" + friendData.enery;
     
        }

    }
}
