// Stand-in for the UniWebView plug-in's edge insets: the web view's margins.
/// <summary>
/// The margins of a web view from the screen's edges, in points.
/// </summary>
public class UniWebViewEdgeInsets
{
    public int top;

    public int left;

    public int bottom;

    public int right;

    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
    {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }
}
