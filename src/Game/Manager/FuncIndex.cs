namespace Assets.Scripts.Game.Manager
{
    /// <summary>
    /// Ids of the features the remote version can switch off (its closeFuncIds list).
    /// </summary>
    public enum FuncIndex
    {
        /// <summary>
        /// The store-rating prompt.
        /// </summary>
        five_star = FuncType.fiveStar,
    }
}
