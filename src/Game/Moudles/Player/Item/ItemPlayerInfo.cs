/*
 * Shows one row of player statistics. Each StatisticsData bound as Data puts its attr text in the
 * info label and its value, as text, in the state label.
 */
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Player.Item
{
    /// <summary>
    /// 玩家信息列表
    /// </summary>
    public class ItemPlayerInfo : ListItem
    {
        private UILabel infoLabel;//信息
        private UILabel stateLabel;//状态
        private StatisticsData sdata;

        public ItemPlayerInfo()
        {
            this.Load("PlayerInfo/Item_Content");
        }

        protected override void OnInitComponents()
        {
            infoLabel = this.FindChildComponent<UILabel>("InfoLabel");
            stateLabel = this.FindChildComponent<UILabel>("StateLabel");
        }

        protected override void OnData()
        {
            // Data that is not a StatisticsData leaves both labels as they were.
            sdata = Data as StatisticsData;
            if (sdata == null)
            {
                return;
            }

            infoLabel.text = sdata.attr;
            // Concatenating with an empty string turns the int into text, e.g. 42 becomes "42".
            stateLabel.text = sdata.value + string.Empty;
        }
    }

    /// <summary>
    /// 统计数据
    /// </summary>
    public class StatisticsData
    {
        public string attr;//属性
        public int value;//值
    }
}
