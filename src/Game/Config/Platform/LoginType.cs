namespace Assets.Scripts.Game.Config.Platform
{
    /// <summary>
    /// Login types as stored after a Facebook bind; the numbers match LoginSDKType.
    /// </summary>
    public enum LoginType
    {
        LOGIN_TYPE_GUEST = LoginSDKType.QuickLogin,
        LOGIN_TYPE_FACEBOOK = LoginSDKType.Facebook,
    }
}
