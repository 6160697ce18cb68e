using System.Collections.Generic;

namespace Assets.Scripts.Game.Message.ModelLocator
{
    /// <summary>
    /// Lazily created shared store for the red badge counts, one entry per badge type.
    /// </summary>
    internal class RedTipsModelLocator : Model
    {
        private static RedTipsModelLocator instance;

        private List<MRedTipsInfo> _mRedTipInfos = new List<MRedTipsInfo>();

        public static RedTipsModelLocator Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RedTipsModelLocator();
                }
                return instance;
            }
        }

        /// <summary>
        /// The badges the server last sent in full; single updates replace entries of the same type.
        /// </summary>
        public List<MRedTipsInfo> mRedTipInfos
        {
            get { return _mRedTipInfos; }
            set { _mRedTipInfos = value; }
        }

        /// <summary>
        /// Set by the home top bar once it asked for the badges, cleared at login before the first
        /// request goes out.
        /// </summary>
        public bool isFirstRequestRedTips { get; set; }

        /// <summary>
        /// Drops the callbacks and the instance, so the next access starts with no badges.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            instance = null;
        }
    }
}
