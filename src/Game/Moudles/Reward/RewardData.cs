using Assets.Scripts.Game.Manager;

namespace Assets.Scripts.Game.Moudles.Reward
{
    /// <summary>
    /// One reward to show or claim: its money type (RewardManager.MoneyType), the amount and an
    /// optional item icon id. Without an icon id the type's own sprite is shown.
    /// </summary>
    public class RewardData
    {
        /// <summary>
        /// The money type, as RewardManager.MoneyType numbers it.
        /// </summary>
        public int Type;

        public int Count;

        /// <summary>
        /// Item icon id for ResourcePath.GetItemIcon, or empty to show the type's sprite.
        /// </summary>
        public string Icon;

        public RewardData(int type, int count, string icon = "")
        {
            Type = type;
            Count = count;
            Icon = icon;
        }

        /// <summary>
        /// The localized name of the reward's type.
        /// </summary>
        public string Name
        {
            get { return RewardManager.Singleton.GetNameByMoneyType(Type); }
        }

        /// <summary>
        /// The sprite of the reward's type, for rewards without an item icon.
        /// </summary>
        public string SpriteName
        {
            get { return RewardManager.Singleton.GetSpriteByMoneyType(Type); }
        }

        public bool HasIcon
        {
            get { return !string.IsNullOrEmpty(Icon); }
        }
    }
}
