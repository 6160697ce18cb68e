// Stand-in for the Adjust analytics SDK (com.adjust.sdk.AdjustLogLevel): how much the SDK logs.
namespace com.adjust.sdk
{
    /// <summary>
    /// The SDK's log level.
    /// </summary>
    public enum AdjustLogLevel
    {
        Verbose = 1,
    }
}
