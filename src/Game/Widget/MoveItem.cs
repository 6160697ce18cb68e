using Assets.Scripts.Core.World.UI;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// One view carried around a RoundList. Pos is the slot the list has put it in (slot 1 is
    /// the centre); OnPos runs when it changes. The list marks the centre item with IsEffect and
    /// runs OnEffect when new data for it calls for an effect; the item clears IsEffect once played.
    /// </summary>
    public class MoveItem : UIView
    {
        private int mPos = -1;

        /// <summary>Slot index in the list, -1 before the list has placed it.</summary>
        public int Pos
        {
            get { return mPos; }
            set
            {
                if (mPos == value)
                {
                    return;
                }
                mPos = value;
                OnPos();
            }
        }

        /// <summary>An effect is due on this item.</summary>
        public bool IsEffect { get; set; }

        /// <summary>The data that made the list ask for the effect.</summary>
        public object EffectData { get; private set; }

        /// <summary>Marks the item for an effect and runs OnEffect.</summary>
        public void PlayEffect(object effectData)
        {
            EffectData = effectData;
            IsEffect = true;
            OnEffect();
        }

        protected virtual void OnPos()
        {
        }

        protected virtual void OnEffect()
        {
        }
    }
}
