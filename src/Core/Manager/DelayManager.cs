using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Utils;
using UnityEngine;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// Runs delayed calls (Timer) on the game's frames: each Update calls back those whose due
    /// game time has come.
    /// </summary>
    public class DelayManager : BaseManager
    {
        public delegate void Callback();

        private readonly List<Timer> timers = new List<Timer>();

        public static DelayManager Instance
        {
            get { return SingletonProvider<DelayManager>.Instance; }
        }

        /// <summary>
        /// Registers a started timer (once).
        /// </summary>
        internal void Add(Timer timer)
        {
            if (!timers.Contains(timer))
            {
                timers.Add(timer);
            }
        }

        /// <summary>
        /// Cancels the timer: its call never comes.
        /// </summary>
        public void Destroy(Timer timer)
        {
            if (timer == null)
            {
                return;
            }
            timer.Stop();
            timers.Remove(timer);
        }

        public override void Update()
        {
            float now = Time.time;
            // A copy, so callbacks may start or cancel timers while this runs.
            Timer[] current = timers.ToArray();
            foreach (Timer timer in current)
            {
                if (!timers.Contains(timer))
                {
                    continue;
                }
                try
                {
                    timer.Check(now);
                }
                catch (Exception e)
                {
                    GameLogger.LogError("Delayed call: " + e);
                }
                if (!timer.IsRunning)
                {
                    timers.Remove(timer);
                }
            }
        }

        /// <summary>
        /// Cancels every timer.
        /// </summary>
        public override void Reset()
        {
            foreach (Timer timer in timers)
            {
                timer.Stop();
            }
            timers.Clear();
        }

        public override void Destroy()
        {
            Reset();
        }
    }
}
