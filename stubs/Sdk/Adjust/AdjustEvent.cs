// Stand-in for the Adjust analytics SDK (com.adjust.sdk.AdjustEvent): one tracked event.
namespace com.adjust.sdk
{
    /// <summary>
    /// An event to track: its token, and for purchases the revenue and transaction id.
    /// </summary>
    public class AdjustEvent
    {
        public AdjustEvent(string eventToken)
        {
            EventToken = eventToken;
        }

        public string EventToken { get; private set; }

        public double Revenue { get; private set; }

        public string Currency { get; private set; }

        public string TransactionId { get; private set; }

        public void setRevenue(double amount, string currency)
        {
            Revenue = amount;
            Currency = currency;
        }

        public void setTransactionId(string transactionId)
        {
            TransactionId = transactionId;
        }
    }
}
