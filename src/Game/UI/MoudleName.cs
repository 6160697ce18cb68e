namespace Assets.Scripts.Game.UI
{
    /// <summary>
    /// Implicit values follow declaration order, so inserting a member changes the number of every
    /// later one wherever a number is stored or compared.
    /// </summary>
    public enum MoudleName
    {
        /// <summary>
        /// None is 0 and so the default.
        /// </summary>
        None,
        /// <summary>
        /// 本地系统提示
        /// </summary>
        system,

        /// <summary>
        /// 公共经典提示
        /// </summary>
        common,

        /// <summary>
        /// 登陆模块，登进本身以及一系列的东西
        /// </summary>
        login,

        /// <summary>
        /// 黑屏界面
        /// </summary>
        color,

        /// <summary>
        /// 初始化读取界面
        /// </summary>
        preLoading,

        /// <summary>
        /// 设置界面
        /// </summary>
        setting,

        /// <summary>
        /// 游戏主城界面
        /// </summary>
        menu,

        /// <summary>
        /// 摇钱树游戏界面
        /// </summary>
        wheel,

        /// <summary>
        /// 排行榜界面
        /// </summary>
        rank,

        /// <summary>
        /// 恶心排行榜
        /// </summary>
        badRank,

        /// <summary>
        /// 消息界面
        /// </summary>
        message,

        /// <summary>
        /// 活动界面
        /// </summary>
        activity,

        /// <summary>
        /// 奖励某几个
        /// </summary>
        reward,

        /// <summary>
        /// 好友界面
        /// </summary>
        friend,

        /// <summary>
        /// 商店界面
        /// </summary>
        shop,

        /// <summary>
        /// 宠物界面
        /// </summary>
        pet,

        /// <summary>
        /// 岛屿界面
        /// </summary>
        island
    }
}
