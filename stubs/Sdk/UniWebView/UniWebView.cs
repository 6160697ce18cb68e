// Stand-in for the UniWebView plug-in (an embedded web view): records the address it loads and raises its finished event; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A web view component. Load records url (in LoadedUrls too) and raises OnLoadComplete as a
/// successful load; Show and Hide only set Visible.
/// </summary>
public class UniWebView : MonoBehaviour
{
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);

    public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);

    public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);

    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

    public delegate UniWebViewEdgeInsets InsetsForScreenOreitationDelegate(UniWebView webView, UniWebViewOrientation orientation);

    /// <summary>
    /// Every address any web view has loaded in this run, oldest first.
    /// </summary>
    public static readonly List<string> LoadedUrls = new List<string>();

    public event LoadCompleteDelegate OnLoadComplete;

    public event ReceivedMessageDelegate OnReceivedMessage;

    public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;

    public event WebViewShouldCloseDelegate OnWebViewShouldClose;

    public event InsetsForScreenOreitationDelegate InsetsForScreenOreitation;

    /// <summary>
    /// The address Load opens.
    /// </summary>
    public string url;

    /// <summary>
    /// Whether the view is shown.
    /// </summary>
    public bool Visible { get; private set; }

    /// <summary>
    /// Loads url: records it and reports the load finished.
    /// </summary>
    public void Load()
    {
        LoadedUrls.Add(url);
        Debug.Log("[UniWebView] load " + url);
        if (OnLoadComplete != null)
        {
            OnLoadComplete(this, true, string.Empty);
        }
    }

    public void Show()
    {
        Visible = true;
        Debug.Log("[UniWebView] show " + url);
    }

    public void Hide()
    {
        Visible = false;
        Debug.Log("[UniWebView] hide");
    }
}
