// Part of the replacement for the NGUI widget kit: forwards touches on an item to its scroll view.
using UnityEngine;

/// <summary>
/// Put on items inside a scroll view: a press or drag on the item (OnPress/OnDrag sent to it, as
/// NGUI's touch handling does) drags the scroll view. An item switched off while pressed (a
/// recycled row being refilled) releases the scroll view, as its release will not reach it.
/// </summary>
public class UIDragScrollView : MonoBehaviour
{
    /// <summary>Scroll view dragged; found among the parents when not set.</summary>
    public UIScrollView scrollView;

    private bool mPressed = false;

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

    protected virtual void OnDisable()
    {
        if (mPressed && scrollView != null)
        {
            mPressed = false;
            scrollView.Press(false);
        }
    }

    protected virtual void OnPress(bool pressed)
    {
        FindScrollView();
        if (scrollView != null && enabled && gameObject.activeInHierarchy)
        {
            mPressed = pressed;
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
