using System;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// A value that refills over time, such as energy: every Interval seconds AddValue is added
    /// until MaxValue is reached (a value above the maximum, e.g. from a purchase, is kept but
    /// stops the refill). Its owner feeds time in through Update. OnUpdateRestore runs on every
    /// change of the countdown or value while not full, OnRestoreFull when it is (or becomes) full.
    /// </summary>
    public class RestoreItem
    {
        private int mValue;
        private int mMaxValue;
        private float mLeftTime;
        private int mShownSeconds = -1;

        public Action OnRestoreFull;
        /// <summary>Gets the seconds left to the next refill.</summary>
        public Action<float> OnUpdateRestore;

        public RestoreItem(int value, int maxValue, int addValue, float interval)
        {
            mValue = value;
            mMaxValue = maxValue;
            AddValue = addValue;
            Interval = interval;
            mLeftTime = interval;
        }

        /// <summary>Amount added by one refill.</summary>
        public int AddValue { get; set; }

        /// <summary>Seconds between two refills.</summary>
        public float Interval { get; set; }

        public int Value
        {
            get { return mValue; }
            set
            {
                bool wasFull = IsFull;
                mValue = value;
                // Dropping below the maximum starts a fresh countdown.
                if (wasFull && !IsFull)
                {
                    mLeftTime = Interval;
                }
                Notify();
            }
        }

        public int MaxValue
        {
            get { return mMaxValue; }
            set
            {
                mMaxValue = value;
                Notify();
            }
        }

        public bool IsFull
        {
            get { return mValue >= mMaxValue; }
        }

        /// <summary>Seconds until the next refill (0 while full).</summary>
        public float LeftTime
        {
            get { return IsFull ? 0f : mLeftTime; }
            set
            {
                mLeftTime = Math.Max(0f, value);
                Notify();
            }
        }

        /// <summary>Time to the next refill as "hh:mm:ss" ("00:00:00" while full).</summary>
        public string LeftTimeString
        {
            get
            {
                int seconds = (int)Math.Ceiling(LeftTime);
                return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
            }
        }

        /// <summary>
        /// Advances the countdown by deltaTime seconds, refilling as many times as it runs out.
        /// </summary>
        public void Update(float deltaTime)
        {
            if (IsFull || Interval <= 0f)
            {
                return;
            }
            mLeftTime -= deltaTime;
            bool changed = false;
            while (mLeftTime <= 0f && !IsFull)
            {
                mValue = Math.Min(mValue + AddValue, mMaxValue);
                mLeftTime += Interval;
                changed = true;
            }
            int shown = (int)Math.Ceiling(LeftTime);
            if (changed || shown != mShownSeconds)
            {
                Notify();
            }
        }

        private void Notify()
        {
            mShownSeconds = (int)Math.Ceiling(LeftTime);
            if (IsFull)
            {
                if (OnRestoreFull != null)
                {
                    OnRestoreFull();
                }
            }
            else if (OnUpdateRestore != null)
            {
                OnUpdateRestore(LeftTime);
            }
        }
    }
}
