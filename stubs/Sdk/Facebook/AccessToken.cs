// Stand-in for the Facebook SDK for Unity (Facebook.Unity.AccessToken): the signed-in user's token.
namespace Facebook.Unity
{
    /// <summary>
    /// The access token of the signed-in user; null while nobody is signed in.
    /// </summary>
    public class AccessToken
    {
        public AccessToken(string tokenString, string userId)
        {
            TokenString = tokenString;
            UserId = userId;
        }

        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; private set; }

        public string UserId { get; private set; }
    }
}
