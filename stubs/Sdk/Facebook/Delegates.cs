// Stand-in for the Facebook SDK for Unity (Facebook.Unity): its callback delegate types and HttpMethod.
namespace Facebook.Unity
{
    /// <summary>
    /// Called when FB.Init has finished.
    /// </summary>
    public delegate void InitDelegate();

    /// <summary>
    /// Called when the SDK shows or hides the game.
    /// </summary>
    public delegate void HideUnityDelegate(bool isUnityShown);

    /// <summary>
    /// Called with the result of an SDK call.
    /// </summary>
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    /// <summary>
    /// The HTTP method of a Graph call.
    /// </summary>
    public enum HttpMethod
    {
        GET,
        POST,
        DELETE,
    }
}
