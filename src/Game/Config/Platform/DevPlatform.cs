using Assets.Scripts.Core.Utils;

namespace Assets.Scripts.Game.Config.Platform
{
    /// <summary>
    /// The development platform (PlatformConfig.SDKs.dev): HwPlatform without a store. Its logins,
    /// Facebook lists, bind and purchase answers are HwPlatform's; a payment answers unpaid through
    /// the registered OnPurchaseError, and a purchase the server has verified is consumed at once.
    /// </summary>
    public class DevPlatform : HwPlatform
    {
        /// <summary>
        /// Off by default, and nothing in the game or the player turns it on: only a test's own
        /// call may make Pay answer paid.
        /// </summary>
        public static bool PayAnswersPaid = false;

        public override void Pay(string productId, string orderId)
        {
            GameLogger.Log("platform pay " + productId + " order " + orderId);
            if (PayAnswersPaid)
            {
                InvokeCallback("OnPurchaseFinished", orderId + "|{\"orderId\":\"" + orderId + "\",\"productId\":\"" + productId + "\"}|");
            }
            else
            {
                InvokeCallback("OnPurchaseError", "no billing on the development platform: order " + orderId + " not paid");
            }
        }

        public override void CheckRecharge(string productId)
        {
            InvokeCallback("OnConsumeFinished", productId);
        }
    }
}
