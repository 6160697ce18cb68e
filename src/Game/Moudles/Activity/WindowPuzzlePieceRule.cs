/*
 * Fills the puzzle-piece rules window with localized text. Fixed titles and paragraphs are set
 * once in OnInitComponents. The four data lines of section four are rebuilt on every OnShow from
 * the piece config template, the third recharge bonus entry in ActivityModelLocator and the
 * piecePuzzle activity's start and end times.
 */
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using System;
using UnityEngine;
namespace Assets.Scripts.Game.Moudles.Activity
{
    using Net;

    public class WindowPuzzlePieceRule : TweenWindow
    {
        UILabel No1_Title;
        UILabel No1_Content;
        UILabel No2_Title;
        UILabel No2_Content1;
        UILabel No2_Content2;
        UILabel No2_Content3;
        UILabel No2_Content4;
        UILabel No3_Title;
        UILabel No3_Content;
        UILabel No4_Title;
        UILabel No4_Content;
        UILabel No4_Coin;
        UILabel No4_Energy;
        UILabel No4_Item;
        UILabel No4_Time;

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            No1_Title = FindChildComponent<UILabel>("No1_Title");
            No1_Title.text = Lang.GetValue(MoudleName.activity, "puzzleTitle1");
            No1_Content = FindChildComponent<UILabel>("No1_Content");
            No1_Content.text = Lang.GetValue(MoudleName.activity, "puzzleContent1");
            No2_Title = FindChildComponent<UILabel>("No2_Title");
            No2_Title.text = Lang.GetValue(MoudleName.activity, "puzzleTitle2");
            No2_Content1 = FindChildComponent<UILabel>("No2_Content1");
            No2_Content1.text = Lang.GetValue(MoudleName.activity, "puzzleContent21");
            No2_Content2 = FindChildComponent<UILabel>("No2_Content2");
            No2_Content2.text = Lang.GetValue(MoudleName.activity, "puzzleContent22");
            No2_Content3 = FindChildComponent<UILabel>("No2_Content3");
            No2_Content3.text = Lang.GetValue(MoudleName.activity, "puzzleContent23");
            No2_Content4 = FindChildComponent<UILabel>("No2_Content4");
            No2_Content4.text = Lang.GetValue(MoudleName.activity, "puzzleContent24");
            No3_Title = FindChildComponent<UILabel>("No3_Title");
            No3_Title.text = Lang.GetValue(MoudleName.activity, "puzzleTitle3");
            No3_Content = FindChildComponent<UILabel>("No3_Content");
            No3_Content.text = Lang.GetValue(MoudleName.activity, "puzzleContent3");
            No4_Title = FindChildComponent<UILabel>("No4_Title");
            No4_Title.text = Lang.GetValue(MoudleName.activity, "puzzleTitle4");
            No4_Content = FindChildComponent<UILabel>("No4_Content");
            No4_Content.text = Lang.GetValue(MoudleName.activity, "puzzleContent4");
            // These four labels get no text here; OnShow fills them from config and activity data
            // each time the window opens.
            No4_Coin = FindChildComponent<UILabel>("No4_Coin");
            No4_Energy = FindChildComponent<UILabel>("No4_Energy");
            No4_Item = FindChildComponent<UILabel>("No4_Item");
            No4_Time = FindChildComponent<UILabel>("No4_Time");
            AddChildMouseClickEvent("IconButton_Close", OnClose);
        }

        protected override void OnShow()
        {
            base.OnShow();
            Assets.Scripts.Game.Template.PuzzlePieceConfigTemplete item = Game.Manager.ActivityManager.Singleton.GetPieceConfigTemplete();
            int maxCoin = item.maxCoin;
            int minCoin = item.minCoin;

            int maxEnergy = item.maxEnergy;
            int minEnergy = item.minEnergy;

            // Each range goes into a single {0} argument as "min-max". Coins pass through
            // DataUtils.FormatRound, while energy on the next line is printed as raw integers, so
            // a minEnergy of 10 and maxEnergy of 20 give "10-20".
            No4_Coin.text = string.Format(Lang.GetValue(MoudleName.activity, "puzzleCoin"), DataUtils.FormatRound(minCoin) + "-" + DataUtils.FormatRound(maxCoin));
            No4_Energy.text = string.Format(Lang.GetValue(MoudleName.activity, "puzzleEnergy"), minEnergy + "-" + maxEnergy);

            // Index 2, the third bonus entry, decides which reward line is shown, so the list must
            // hold at least three entries when the window opens.
            MActivityRechargeBonusInfo useItem = ActivityModelLocator.Singleton.mActivityRechargeBonusInfos[2];
            int type_Item = useItem.bonusType;
            Assets.Scripts.Game.Template.PuzzlePieceRewardTemplete item_Item = Game.Manager.ActivityManager.Singleton.GetPuzzlePieceRewardTempleteByType(type_Item);
            string des = string.Empty;
            // The three checks are separate ifs on one type value, so at most one matches; for any
            // other type des stays empty and the line shows only the count.
            if (type_Item == (int)RewardManager.MoneyType.Love)
            {            
                des = Lang.GetValue(MoudleName.activity, "puzzleLove");
            }
            if (type_Item == (int)RewardManager.MoneyType.PetSnacks)
            {
                des = Lang.GetValue(MoudleName.activity, "puzzleLS");

            }

            if (type_Item == (int)RewardManager.MoneyType.Wanted)
            {
                des = Lang.GetValue(MoudleName.activity, "puzzletjl");

            }

            // The localized prefix becomes part of the format string itself, followed by the
            // reward template's count as {0} and a trailing space; the bonus entry's own number is
            // not used here.
            No4_Item.text = string.Format(des + "{0} ", item_Item.count);


            // The start and end times of the piecePuzzle activity are each formatted by
            // TimeUtils.GET_Y_M_D_NEW and fill the two arguments of puzzleTime.
            MActivityInfo info= ActivityManager.Singleton.GetActivityInfo((int)ActivityManager.ActivityType.piecePuzzle);
            No4_Time.text = string.Format(Lang.GetValue(MoudleName.activity, "puzzleTime"),TimeUtils.GET_Y_M_D_NEW(info.startTime),TimeUtils.GET_Y_M_D_NEW(info.endTime));
        }

        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
