/*
 * Checks that while DevPlatform.PayAnswersPaid is off, a purchase answers once through the
 * failed-purchase callback and carries the order id. WatchedDevPlatform registers handlers for
 * both purchase callbacks after the base Init and records each answer, so the test can see which
 * one fired.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.Config.Platform;
using Xunit;

namespace Game.Tests.Platform
{
    [Collection("Core")]
    public class DevPlatformTests
    {
        /// <summary>
        /// The development platform with its purchase answers recorded instead of shown.
        /// </summary>
        private class WatchedDevPlatform : DevPlatform
        {
            public readonly List<string> Answers = new List<string>();

            public override void Init()
            {
                base.Init();
                Register("OnPurchaseError", value => Answers.Add("unpaid: " + value));
                Register("OnPurchaseFinished", value => Answers.Add("paid: " + value));
            }
        }

        [Fact]
        public void PayAnswersUnpaidThroughTheFailedCallback()
        {
            // The test reads this static flag but never sets it, so it depends on the flag being
            // off when it runs.
            Assert.False(DevPlatform.PayAnswersPaid);
            WatchedDevPlatform platform = new WatchedDevPlatform();
            platform.Init();

            platform.Pay("coin_pack_1", "order-7");

            string answer = Assert.Single(platform.Answers);
            Assert.StartsWith("unpaid: ", answer);
            Assert.Contains("order-7", answer);
        }

    }
}
