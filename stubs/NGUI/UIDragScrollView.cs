// Part of the replacement for the NGUI widget kit: forwards touches on an item to its scroll view.
using UnityEngine;

/// <summary>
/// Put on items inside a scroll view: a press or drag on the item (OnPress/OnDrag sent to it, as
/// NGUI's touch handling does) drags the scroll view.
/// </summary>
public class UIDragScrollView : MonoBehaviour
{
    /// <summary>Scroll view dragged; found among the parents when not set.</summary>
    public UIScrollView scrollView;

    private void FindScrollView()
    {
        if (scrollView == null)
        {
            scrollView = NGUITools.FindOwnInParents<UIScrollView>(transform);
        }
    }

    protected virtual void OnEnable()
    {
        FindScrollView();
    }

    protected virtual void OnPress(bool pressed)
    {
        FindScrollView();
        if (scrollView != null && enabled && gameObject.activeInHierarchy)
        {
            scrollView.Press(pressed);
        }
    }

    protected virtual void OnDrag(Vector2 delta)
    {
        FindScrollView();
        if (scrollView != null && enabled && gameObject.activeInHierarchy)
        {
            scrollView.Drag(delta);
        }
    }
}
