// Stand-in for the Adjust analytics SDK (com.adjust.sdk.AdjustEnvironment): where events are reported.
namespace com.adjust.sdk
{
    /// <summary>
    /// The Adjust environment: sandbox for debug builds, production for release builds.
    /// </summary>
    public enum AdjustEnvironment
    {
        Sandbox,
        Production,
    }
}
