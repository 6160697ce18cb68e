namespace Assets.Scripts.Game.Manager
{
    /// <summary>
    /// Badge types of the home menu items.
    /// </summary>
    public static class RedTipParentType
    {
        /// <summary>
        /// The free energy from friends item.
        /// </summary>
        public const int EnergyFriend = 3;
    }
}
