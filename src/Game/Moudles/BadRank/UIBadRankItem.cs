/*
 * Shows one enemy row in the bad-rank list. The row shows the enemy's portrait, stars, name, flag,
 * attack count and wanted state. The portrait widget is built in code and placed at a fixed spot
 * in the row. OnData fills every field from the bound MEnemyInfo. When
 * WindowBadRank.needPlayItemAnim is set, the row slides in from the right, with each row starting
 * a little after the one before it. Clicks on rows whose enemy is already wanted are ignored.
 */
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.BadRank
{
    class UIBadRankItem : ListItem
    {
        UIPlayerImageItem charImageItem;
        UILabel starLabel;
        UILabel nameLabel;
        UILabel descLabel;
        UILabel attackNumLabel;
        UISprite wantedSprite;
        UISprite vipSprite;
        Assets.Scripts.Game.Widget.Image flagImage;
        MEnemyInfo enmInfo;

        public UIBadRankItem()
        {
            Load("BadRank/UIBadRankItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            // The portrait is created and placed in code, at x = -225 with depth 10 and size 90,
            // not taken from the loaded prefab.
            charImageItem = new UIPlayerImageItem();
            charImageItem.SetParent(ViewRoot.transform);
            charImageItem.LocalPostion = new Vector3(-225f, 0f);
            charImageItem.Depth = 10;
            charImageItem.Size = 90;

            starLabel = FindChildComponent<UILabel>("Label_PlayerStar");
            nameLabel = FindChildComponent<UILabel>("Label_PlayerName");
            descLabel = FindChildComponent<UILabel>("Label_Desc");
            attackNumLabel = FindChildComponent<UILabel>("Label_AttackNum");
            wantedSprite = FindChildComponent<UISprite>("Sprite_Wanted");
            flagImage = FindChildComponent<Assets.Scripts.Game.Widget.Image>("Image_Flag");
            vipSprite = FindChildComponent<UISprite>("Sprite_Vip");

            UIView.AddMouseClickEvent(ViewRoot, OnItemClick);
        }

        protected override void OnData()
        {
            base.OnData();

            // Row ItemIndex stays hidden for 0.08 × ItemIndex seconds, so row 5 waits 0.4 s. It
            // then slides from x = 650 to x = 0 over 0.3 s and keeps its current y. An existing
            // TweenPosition is reused, and tweenFactor is reset to 0 so the slide restarts from
            // the beginning.
            if (WindowBadRank.needPlayItemAnim)
            {
                IsActive = false;
                GameUtils.DelayExcute(0.08f * ItemIndex, () =>
                {
                    IsActive = true;

                    TweenPosition tp = ViewRoot.GetComponent<TweenPosition>();
                    if (tp == null)
                        tp = ViewRoot.AddComponent<TweenPosition>();
                    tp.tweenFactor = 0;
                    tp.duration = 0.3f;
                    tp.from = new Vector3(650f, LocalPostion.y);
                    tp.to = new Vector3(0, LocalPostion.y);
                    tp.enabled = true;
                    tp.PlayForward();
                });
            }

            enmInfo = Data as MEnemyInfo;

            // Already-wanted enemies get the "beWanted" text and a grayed wanted sprite. Other
            // enemies get the "stillLoose" text and a normal sprite.
            if (enmInfo.isWanted)
            {
                descLabel.text = Lang.GetValue(MoudleName.badRank, "beWanted");
                StyleManager.Singleton.SetButtonGray(wantedSprite.gameObject, true);
            }
            else
            {
                descLabel.text = Lang.GetValue(MoudleName.badRank, "stillLoose");
                StyleManager.Singleton.SetButtonGray(wantedSprite.gameObject, false);
            }

            starLabel.text = enmInfo.star.ToString();
            attackNumLabel.text = enmInfo.attackTimes.ToString();
            flagImage.Source = ResourcePath.GetFlagImage(enmInfo.flag.ToString());
            bool isVip = enmInfo.isVip;
            charImageItem.SetData(enmInfo.icon, enmInfo.channelUserId, isVip, false);
            // The label color is reset to white, and the VIP-dependent coloring comes from the
            // text that GetNameColorByVIP returns.
            nameLabel.color = Color.white;
            nameLabel.text = RoleManager.Singleton.GetNameColorByVIP(isVip, enmInfo.name);
            vipSprite.gameObject.SetActive(isVip);
        }

        protected override void  OnItemClick(object sender, EventArgs e)
        {
            // Rows with no data, or whose enemy is already wanted, do not pass the click on to the
            // base list-item handling.
            if (enmInfo == null || enmInfo.isWanted)
                return;

 	        base.OnItemClick(sender, e);
        }
    }
}
