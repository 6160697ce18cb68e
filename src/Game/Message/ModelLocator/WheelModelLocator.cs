using System.Collections.Generic;

namespace Assets.Scripts.Game.Message.ModelLocator
{
    /// <summary>
    /// Lazily created shared store for the wheel: the steal target shown on the wheel, the attack
    /// and steal targets of the last spin, and the flags telling the home top bar what to refresh.
    /// </summary>
    internal class WheelModelLocator : Model
    {
        private static WheelModelLocator instance;

        public static WheelModelLocator Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new WheelModelLocator();
                }
                return instance;
            }
        }

        /// <summary>
        /// The richest player, shown on the wheel as the steal target; null until SCWheelInfo.
        /// </summary>
        public MWheelSimpleInfo wheelSimpleInfo { get; set; }

        /// <summary>
        /// Set by the home scene when SCWheelInfo came before the wheel was shown, so the wheel
        /// shows the stored target instead of asking again.
        /// </summary>
        public bool alreadyRequestInfo { get; set; }

        /// <summary>
        /// The player to attack: from the attack spin, or the one picked from the enemy list.
        /// </summary>
        public MWheelCharInfo attackEventCharInfo { get; set; }

        /// <summary>
        /// The enemy list of the attack spin, the current target first.
        /// </summary>
        public List<MEnemyInfo> attackMEnemyInfos { get; set; }

        /// <summary>
        /// The three players offered by the steal spin.
        /// </summary>
        public List<MWheelCharInfo> stealEventCharInfos { get; set; }

        /// <summary>
        /// Index in stealEventCharInfos of the richest player, the right one to steal from.
        /// </summary>
        public int stealTargetIndex { get; set; }

        /// <summary>
        /// True when gold changed and the top bar is to show the new amount without its animation.
        /// </summary>
        public bool IsGetGold { get; set; }

        /// <summary>
        /// True when the shield changed and the top bar is to show it without its animation.
        /// </summary>
        public bool IsGetDefense { get; set; }

        /// <summary>
        /// True when the stars changed and the top bar is to show them without their animation.
        /// </summary>
        public bool IsGetStar { get; set; }

        /// <summary>
        /// Drops the callbacks and the instance, so the next access starts empty.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            instance = null;
        }
    }
}
