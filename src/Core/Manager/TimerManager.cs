using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Utils;
using UnityEngine;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// Keeps the named countdown clocks (TimerClock) and advances them on the game's frames.
    /// </summary>
    public class TimerManager : BaseManager
    {
        private readonly Dictionary<string, TimerClock> clocks = new Dictionary<string, TimerClock>();

        public static TimerManager Instance
        {
            get { return SingletonProvider<TimerManager>.Instance; }
        }

        /// <summary>
        /// Starts a countdown of time seconds under the name (see TimerClock.Start for the rest).
        /// A clock already under that name is restarted and keeps its handlers.
        /// </summary>
        public TimerClock Add(string name, float time, int repeat = -1, float step = 1f, int intervalMs = 1000)
        {
            TimerClock clock;
            if (!clocks.TryGetValue(name, out clock))
            {
                clock = new TimerClock(name);
                clocks.Add(name, clock);
            }
            clock.Start(time, repeat, step, intervalMs);
            return clock;
        }

        /// <summary>
        /// The clock under the name, or null.
        /// </summary>
        public TimerClock Get(string name)
        {
            TimerClock clock;
            clocks.TryGetValue(name, out clock);
            return clock;
        }

        /// <summary>
        /// Stops and forgets the clock under the name.
        /// </summary>
        public void Remove(string name)
        {
            TimerClock clock;
            if (clocks.TryGetValue(name, out clock))
            {
                clock.Stop();
                clocks.Remove(name);
            }
        }

        public override void Update()
        {
            float now = Time.time;
            // A copy, so handlers may add or remove clocks while this runs.
            TimerClock[] current = new TimerClock[clocks.Count];
            clocks.Values.CopyTo(current, 0);
            foreach (TimerClock clock in current)
            {
                try
                {
                    clock.Advance(now);
                }
                catch (Exception e)
                {
                    GameLogger.LogError("Timer " + clock.Name + ": " + e);
                }
            }
        }

        /// <summary>
        /// Stops and forgets every clock.
        /// </summary>
        public override void Reset()
        {
            foreach (TimerClock clock in clocks.Values)
            {
                clock.Stop();
            }
            clocks.Clear();
        }

        public override void Destroy()
        {
            Reset();
        }
    }
}
