/*
 * Draws one ranking row from an MStartRankInfo passed in as Data. It always shows the place, and
 * when the row carries player details it also shows the portrait, the VIP-coloured name, the star
 * count, the flag and the VIP badge. OnInitComponents must run before OnData, since it finds the
 * labels and builds the portrait that OnData fills.
 */
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Rank
{
    /// <summary>
    /// One row of the star ranking: place, portrait, flag, name and stars of an MStartRankInfo.
    /// </summary>
    class UIRankItem : ListItem
    {
        UIRankTextItem rankItem;
        UIPlayerImageItem charImageItem;
        UILabel nameLabel;
        UILabel starLabel;
        UISprite vipSprite;
        Image flagImage;

        public UIRankItem()
        {
            Load("Rank/UIRankItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            rankItem = new UIRankTextItem(FindChild("Rank"));

            // The portrait is created in code and parented to the row's root. It sits 160 units
            // left of the row's centre, is drawn at depth 10 and sized 90.
            charImageItem = new UIPlayerImageItem();
            charImageItem.SetParent(ViewRoot.transform);
            charImageItem.LocalPostion = new Vector3(-160f, 0f);
            charImageItem.Depth = 10;
            charImageItem.Size = 90;

            nameLabel = FindChildComponent<UILabel>("Label_PlayerName");
            starLabel = FindChildComponent<UILabel>("Label_PlayerStar");
            vipSprite = FindChildComponent<UISprite>("Sprite_Vip");
            flagImage = FindChildComponent<Image>("Image_Flag");
        }

        protected override void OnData()
        {
            base.OnData();

            MStartRankInfo rankInfo = Data as MStartRankInfo;
            rankItem.SetRank(rankInfo.rank);
            MWheelSimpleInfo info = rankInfo.starRankInfo;
            // A row without the player's details shows only its place.
            if (info == null)
            {
                nameLabel.text = string.Empty;
                starLabel.text = string.Empty;
                vipSprite.gameObject.SetActive(false);
                return;
            }

            bool isVip = info.isVip;
            charImageItem.SetData(info.icon, info.channelUserId, isVip);
            // The tint is set to white so the label adds no colour of its own over the text
            // GetNameColorByVIP returns.
            nameLabel.color = Color.white;
            nameLabel.text = RoleManager.Singleton.GetNameColorByVIP(isVip, info.name);
            starLabel.text = info.star.ToString();
            // The flag number is turned into a string to look up its image path.
            flagImage.Source = ResourcePath.GetFlagImage(info.flag.ToString());
            // The badge follows isVip on each call, so a reused row hides it again for a player
            // without VIP.
            vipSprite.gameObject.SetActive(isVip);
        }
    }
}
