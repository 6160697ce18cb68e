using System;
using UnityEngine;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// A named countdown kept by TimerManager: every tick (intervalMs of game time from its start) it takes step
    /// off LeftTime and raises OnUpdate; at zero (or after its tick count) it stops and raises
    /// OnComplete. A finished clock stays readable (LeftTime 0) until removed.
    /// </summary>
    public class TimerClock
    {
        private float step;
        private int intervalMs;
        private int repeat;
        private int ticks;
        private float nextTickTime;

        /// <summary>
        /// Raised each tick with the time left (seconds).
        /// </summary>
        public event Action<float> OnUpdate;

        /// <summary>
        /// Raised once when the countdown ends.
        /// </summary>
        public event Action OnComplete;

        public TimerClock(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Seconds left.
        /// </summary>
        public float LeftTime { get; private set; }

        /// <summary>
        /// True while counting down.
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// The time left as hours:minutes:seconds, e.g. 3725 s gives "01:02:05".
        /// </summary>
        public string LeftTimeString
        {
            get
            {
                long total = (long)Math.Ceiling(Math.Max(0f, LeftTime));
                return string.Format("{0:00}:{1:00}:{2:00}", total / 3600, total / 60 % 60, total % 60);
            }
        }

        /// <summary>
        /// (Re)starts the countdown from time seconds. repeat is the number of ticks before it ends
        /// on its own (-1: until the time runs out); step is the seconds taken off per tick and
        /// intervalMs the game time between ticks.
        /// </summary>
        public void Start(float time, int repeat, float step, int intervalMs)
        {
            LeftTime = Math.Max(0f, time);
            this.repeat = repeat;
            this.step = step;
            this.intervalMs = Math.Max(1, intervalMs);
            ticks = 0;
            nextTickTime = Time.time + this.intervalMs / 1000f;
            IsRunning = LeftTime > 0f;
        }

        /// <summary>
        /// Stops counting; LeftTime keeps its value and OnComplete is not raised.
        /// </summary>
        public void Stop()
        {
            IsRunning = false;
        }

        /// <summary>
        /// Runs the ticks due by the game time now (seconds).
        /// </summary>
        internal void Advance(float now)
        {
            // A small tolerance, so a tick of whole frames is not missed by float rounding.
            while (IsRunning && now + 0.0001f >= nextTickTime)
            {
                nextTickTime += intervalMs / 1000f;
                ticks++;
                LeftTime = Math.Max(0f, LeftTime - step);
                if (OnUpdate != null)
                {
                    OnUpdate(LeftTime);
                }
                if (LeftTime <= 0f || (repeat > 0 && ticks >= repeat))
                {
                    IsRunning = false;
                    if (OnComplete != null)
                    {
                        OnComplete();
                    }
                }
            }
        }
    }
}
