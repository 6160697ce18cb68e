using UnityEngine;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// One delayed call run by DelayManager: it calls back once, on the first later frame whose
    /// game time reaches its start time plus its delay.
    /// </summary>
    public class Timer
    {
        private readonly DelayManager.Callback callback;
        private float dueTime;
        private int startFrame;

        public Timer(DelayManager.Callback callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// True while waiting to fire.
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// (Re)starts the wait: the call comes the given seconds of game time from now.
        /// </summary>
        public void Start(float seconds)
        {
            dueTime = Time.time + seconds;
            startFrame = Time.frameCount;
            IsRunning = true;
            DelayManager.Instance.Add(this);
        }

        /// <summary>
        /// Cancels the call if it has not come yet.
        /// </summary>
        public void Stop()
        {
            IsRunning = false;
        }

        /// <summary>
        /// Calls back and stops when the due time is reached. True when it fired.
        /// </summary>
        internal bool Check(float now)
        {
            // Never in the frame it was started; a small tolerance, so a delay of whole frames is
            // not missed by float rounding.
            if (!IsRunning || Time.frameCount == startFrame || now + 0.0001f < dueTime)
            {
                return false;
            }
            IsRunning = false;
            if (callback != null)
            {
                callback();
            }
            return true;
        }
    }
}
