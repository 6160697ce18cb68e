// Stand-in for the Adjust analytics SDK (com.adjust.sdk.Adjust): logs each event instead of sending it.
using UnityEngine;

namespace com.adjust.sdk
{
    /// <summary>
    /// The Adjust component: start takes the app's configuration, trackEvent logs each event with
    /// its revenue and transaction id.
    /// </summary>
    public class Adjust : MonoBehaviour
    {
        private static AdjustConfig config;

        /// <summary>
        /// Starts tracking with this configuration.
        /// </summary>
        public static void start(AdjustConfig adjustConfig)
        {
            config = adjustConfig;
            Debug.Log("[Adjust] start " + adjustConfig.AppToken + " environment " + adjustConfig.Environment);
        }

        /// <summary>
        /// Logs the event: token, revenue and currency, transaction id.
        /// </summary>
        public static void trackEvent(AdjustEvent adjustEvent)
        {
            string line = "[Adjust] event " + adjustEvent.EventToken;
            if (adjustEvent.Currency != null)
            {
                line += " revenue " + adjustEvent.Revenue + " " + adjustEvent.Currency;
            }
            if (adjustEvent.TransactionId != null)
            {
                line += " transaction " + adjustEvent.TransactionId;
            }
            if (config == null)
            {
                line += " (before start)";
            }
            Debug.Log(line);
        }
    }
}
