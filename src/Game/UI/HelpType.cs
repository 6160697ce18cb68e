namespace Assets.Scripts.Game.UI
{
    public enum HelpType
    {
        /// <summary>
        /// Explicit, consecutive values from 0 to 14. The next free value is 15.
        /// </summary>
        sevenday = 0,
        refineBreak = 1, //精炼突破
        refineRelive = 2, //精炼重生
        spread = 3, //宣传界面
        panjun = 4, //叛军
        faction = 5, //军团
        factionMission = 6, //军团任务
        factionTech = 7, //军团科技
        worldboss = 8, //世界boss
        factionWar = 9, //军团战
        treasureCast = 10,//翻牌
        consumeActivites =11,//消费活动
        scoreWar = 12,//积分战
        baguaMirror = 13,//八卦镜
        qunying =14 //群英论武
    }
}
