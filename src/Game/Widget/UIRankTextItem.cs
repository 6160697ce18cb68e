/*
 * A rank cell view that shows ranks 1 to 3 as sprites named from a prefix and any other rank as
 * text. OnInitComponents finds the RankIcon sprite and RankNum label under the root. SetRank needs
 * that lookup done first, and switches exactly one of the two on.
 */
using UnityEngine;
using Assets.Scripts.Core.World.UI;

namespace Assets.Scripts.Game.Widget
{
    public class UIRankTextItem : UIView
    {
        //获取排名是否前三，是的话设置对应图片
        private const int WinnerNum = 3;

        private UISprite rankIcon;
        private UILabel rankLbl;
        private readonly string preName;
        public UIRankTextItem(GameObject root, string pre = "")
        {
            ViewRoot = root;
            preName = pre;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            rankIcon = this.FindChildComponent<UISprite>("RankIcon");
            rankLbl = this.FindChildComponent<UILabel>("RankNum"); 
        }

        public void SetRank(int rank,bool isMine = false)
        {
            if (rank > 0 && rank <= 3)
            {
                rankLbl.gameObject.SetActive(false);
                rankIcon.gameObject.SetActive(true);
                // GetRankSpriteName joins the prefix and the ordinal: prefix "gold_" and rank 2
                // give "gold_2nd". MakePixelPerfect then sizes the sprite to match.
                rankIcon.spriteName = GetRankSpriteName(preName, rank);
                rankIcon.MakePixelPerfect();
            }
            else
            {
                rankLbl.gameObject.SetActive(true);
                rankIcon.gameObject.SetActive(false);
                rankLbl.text = rank > 0 ? rank.ToString() : "未上榜";

                // The white gradient is only ever set, never restored, so a reused cell keeps it.
                if (isMine)
                {
                    rankLbl.gradientTop = Color.white;
                    rankLbl.gradientBottom = Color.white;
                }
            }
        }

        public static string GetRankSpriteName(string pre, int rank)
        {
            switch (rank)
            {
                case 1: return pre + "1st";
                case 2: return pre + "2nd";
                case 3: return pre + "3rd";
            }
            return string.Empty;
        }
    }
}
