namespace Assets.Scripts.Game.Manager
{
    /// <summary>
    /// Badge types of the reward activities.
    /// </summary>
    public static class RedTipType
    {
        /// <summary>
        /// The invite reward (benefit) activity.
        /// </summary>
        public const int Benefit = 8;
    }
}
