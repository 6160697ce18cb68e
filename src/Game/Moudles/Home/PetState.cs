namespace Assets.Scripts.Game.Moudles.Home
{
    /// <summary>
    /// 宠物当前的状态
    /// </summary>
    public enum PetState
    {
        /// <summary>
        /// 睡眠
        /// </summary>
        Sleep = 0, 

        /// <summary>
        /// 正常
        /// </summary>
        Normal,

        /// <summary>
        /// 开心
        /// </summary>
        Happy
    }
}
