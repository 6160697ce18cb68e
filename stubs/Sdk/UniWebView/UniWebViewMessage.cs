// Stand-in for the UniWebView plug-in's message: a "uniwebview://" call from the page.
/// <summary>
/// A message the page sent to the game: the raw address it called.
/// </summary>
public struct UniWebViewMessage
{
    public UniWebViewMessage(string rawMessage)
    {
        this.rawMessage = rawMessage;
    }

    public string rawMessage;
}
