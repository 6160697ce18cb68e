namespace Assets.Scripts.Game.Manager
{
    /// <summary>
    /// Badge types asked for one at a time after a purchase.
    /// </summary>
    public enum SingleRedTipsType
    {
        /// <summary>
        /// The recharge rebate activity, whose rewards a purchase can unlock.
        /// </summary>
        MALL1 = 11,
    }
}
