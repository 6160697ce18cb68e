// Stand-in for the Adjust analytics SDK (com.adjust.sdk.AdjustConfig): the app token and options Adjust.start takes.
namespace com.adjust.sdk
{
    /// <summary>
    /// The app token, environment and options given to Adjust.start.
    /// </summary>
    public class AdjustConfig
    {
        public AdjustConfig(string appToken, AdjustEnvironment environment)
        {
            AppToken = appToken;
            Environment = environment;
        }

        public string AppToken { get; private set; }

        public AdjustEnvironment Environment { get; private set; }

        public AdjustLogLevel LogLevel { get; private set; }

        public bool SendInBackground { get; private set; }

        public bool LaunchDeferredDeeplink { get; private set; }

        public void setLogLevel(AdjustLogLevel logLevel)
        {
            LogLevel = logLevel;
        }

        public void setSendInBackground(bool sendInBackground)
        {
            SendInBackground = sendInBackground;
        }

        public void setLaunchDeferredDeeplink(bool launchDeferredDeeplink)
        {
            LaunchDeferredDeeplink = launchDeferredDeeplink;
        }
    }
}
