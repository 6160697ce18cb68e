/*
 * Checks that delayed calls and countdown clocks advance with game time, one thirtieth of a second
 * per frame. Each frame runs the engine loop first, then the timer manager, then the delay
 * manager. Both managers are shared singletons, so the constructor resets them. Without the reset,
 * a timer left by another test in the collection could fire here.
 */
using Assets.Scripts.Core.Manager;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
    [Collection("Core")]
    public class FrameTimingTests
    {
        /// <summary>
        /// Thirty frames of this length make one second. The one-second delay below should
        /// therefore land on the thirtieth frame.
        /// </summary>
        private const float Frame = 1f / 30f;

        public FrameTimingTests()
        {
            DelayManager.Instance.Reset();
            TimerManager.Instance.Reset();
        }

        /// <summary>
        /// One frame as GameWorld runs it: the engine's frame, then the timers.
        /// </summary>
        private static void RunFrame()
        {
            EngineLoop.RunFrame(Frame);
            TimerManager.Instance.Update();
            DelayManager.Instance.Update();
        }

        [Fact]
        public void DelayedCallComesOnTheFrameItsSecondsAreReachedAndNotWhenCancelled()
        {
            int firedAt = -1;
            bool cancelledFired = false;
            int start = Time.frameCount;
            // firedAt counts frames from the test's start. A call due after 1 s at 30 frames a
            // second should read 30.
            GameUtils.DelayExcute(1f, () => firedAt = Time.frameCount - start);
            Timer cancelled = GameUtils.DelayExcute(0.5f, () => cancelledFired = true);
            // Destroying the timer before any frame runs keeps its callback from firing, even
            // though its 0.5 s passes.
            DelayManager.Instance.Destroy(cancelled);

            for (int i = 0; i < 29; i++)
            {
                RunFrame();
            }
            // After 29 frames, just under one second, the delayed call has not fired yet.
            Assert.Equal(-1, firedAt);
            RunFrame();
            Assert.Equal(30, firedAt);
            Assert.False(cancelledFired);
        }

        [Fact]
        public void CountdownTicksEachSecondAndCompletesAtZero()
        {
            int ticks = 0;
            bool completed = false;
            // A three-second clock registered under the name Clock_Test. The test expects one
            // OnUpdate each second of play.
            TimerClock clock = TimerManager.Instance.Add("Clock_Test", 3f, -1, 1, 1000);
            clock.OnUpdate += left => ticks++;
            clock.OnComplete += () => completed = true;

            for (int i = 0; i < 30; i++)
            {
                RunFrame();
            }
            // After 30 frames one second has passed: one tick, with two seconds left shown as
            // hours, minutes and seconds.
            Assert.Equal(1, ticks);
            Assert.Equal("00:00:02", clock.LeftTimeString);

            for (int i = 0; i < 60; i++)
            {
                RunFrame();
            }
            // After three seconds in all, the third tick brings the clock to zero and fires
            // OnComplete. The clock stays registered under its name after it completes.
            Assert.Equal(3, ticks);
            Assert.True(completed);
            Assert.Same(clock, TimerManager.Instance.Get("Clock_Test"));
            Assert.Equal(0f, clock.LeftTime);
        }
    }
}
