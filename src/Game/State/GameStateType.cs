namespace Assets.Scripts.Game.State
{
    /// <summary>
    /// Values skip 3 and 4. GT_HOME is 5 and GT_LOADING is 6. New states must avoid the numbers
    /// already taken.
    /// </summary>
    public enum GameStateType
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        GT_NOTHING = 0,
        /// <summary>
        /// 游戏资源检查
        /// </summary>
        GT_BOOT = 1,

        /// <summary>
        /// 登陆
        /// </summary>
        GT_LOGIN = 2,

        /// <summary>
        /// 大厅
        /// </summary>
        GT_HOME = 5,
        /// <summary>
        /// 读取界面
        /// </summary>
        GT_LOADING = 6
    }
}
