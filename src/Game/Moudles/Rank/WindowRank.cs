using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Rank
{
    /// <summary>
    /// The star ranking: asks the server (CSRankStar) on every show and lists the players of its
    /// answer (SCRankStar) by place, or the not-ranked text when the answer is empty.
    /// </summary>
    class WindowRank : MoveWindow
    {
        UIMoveList list;
        GameObject noHaveRoot;
        UILabel noHaveLabel;

        public WindowRank()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            list = FindChildComponent<UIMoveList>("List");
            noHaveRoot = FindChild("NoHaveRoot");
            noHaveLabel = FindChildComponentByPath<UILabel>("NoHaveRoot/Label_Tip1");
            noHaveLabel.text = Lang.GetValue(MoudleName.rank, "noHaveRank");

            AddChildMouseClickEvent("IconButton_Close", OnClose);
        }

        protected override void OnShow()
        {
            base.OnShow();

            // Until the answer arrives neither the old list nor the empty text is shown.
            list.gameObject.SetActive(false);
            noHaveRoot.SetActive(false);
            NetManager.SendMessage(new CSRankStar());
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            NotificationManager.Instance.Subscribe("SCRankStar", SCRankStar);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCRankStar", SCRankStar);
        }

        void SCRankStar(MessageObject eb)
        {
            SCRankStar scRankStar = eb.MsgValue as SCRankStar;
            List<MStartRankInfo> rankInfos = new List<MStartRankInfo>();
            if (scRankStar != null)
            {
                rankInfos.AddRange(scRankStar.starInfoList);
            }
            // Best place first, whatever order the server sent.
            rankInfos.Sort((left, right) => left.rank.CompareTo(right.rank));

            bool isEmpty = rankInfos.Count == 0;
            noHaveRoot.SetActive(isEmpty);
            list.gameObject.SetActive(!isEmpty);
            if (!isEmpty)
            {
                list.SetDataProvider<UIRankItem, MStartRankInfo>(rankInfos);
            }
        }

        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
