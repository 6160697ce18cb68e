namespace Assets.Scripts.Game.UI
{
    /// <summary>
    /// 文本样式的字体大小.
    /// </summary>
    public enum CSSFontSize
    {
        /// <summary>
        /// 32号字体
        /// </summary>
        S_32 = 32,

        /// <summary>
        /// 30号字体
        /// </summary>
        S_30 = 30,

        /// <summary>
        /// 28号字体
        /// </summary>
        S_28 = 28,

        /// <summary>
        /// 26号字体
        /// </summary>
        S_26 = 26,

        /// <summary>
        /// 24号字体
        /// </summary>
        S_24 = 24,

        /// <summary>
        /// 22号字体
        /// </summary>
        S_22 = 22,

        /// <summary>
        /// 20号字体
        /// </summary>
        S_20 = 20,

        /// <summary>
        /// 34号字体
        /// </summary>
        S_34 = 34,

        /// <summary>
        /// 36号字体
        /// </summary>
        S_36 = 36,

        /// <summary>
        /// 40号字体
        /// </summary>
        S_40 = 40,

        /// <summary>
        /// 18号字体
        /// </summary>
        S_18 = 18,

        /// <summary>
        /// 无
        /// </summary>
        None = 19
    }
}
