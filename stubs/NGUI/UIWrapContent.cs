// Part of the replacement for the NGUI widget kit: endless scrolling by re-using a few child items.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays its children out itemSize apart along the scroll view's axis and, as the view scrolls,
/// moves children that left the view to the other end, reporting each move through
/// onInitializeItem(child, child slot, real index). minIndex/maxIndex bound the real indices
/// (equal values: no bound).
/// </summary>
public class UIWrapContent : MonoBehaviour
{
    /// <summary>Called when a child takes a new real index.</summary>
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    /// <summary>Distance between children.</summary>
    public int itemSize = 100;
    /// <summary>Deactivates children outside the view.</summary>
    public bool cullContent = true;
    /// <summary>Lowest real index (see the class summary).</summary>
    public int minIndex = 0;
    /// <summary>Highest real index (see the class summary).</summary>
    public int maxIndex = 0;
    /// <summary>Raised for each child moved to a new index.</summary>
    public OnInitializeItem onInitializeItem;

    private UIPanel mPanel;
    private UIScrollView mScroll;
    private bool mHorizontal = false;
    private bool mFirstTime = true;
    private List<Transform> mChildren = new List<Transform>();

    protected virtual void Start()
    {
        SortBasedOnScrollMovement();
        WrapContent();
        if (mPanel != null)
        {
            mPanel.onClipMove = OnMove;
        }
        mFirstTime = false;
    }

    protected virtual void OnMove(UIPanel panel)
    {
        WrapContent();
    }

    /// <summary>Finds the panel and scroll view above; false when there is none.</summary>
    protected bool CacheScrollView()
    {
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        mScroll = mPanel != null ? NGUITools.FindOwn<UIScrollView>(mPanel.gameObject) : null;
        if (mScroll == null)
        {
            return false;
        }
        mHorizontal = mScroll.movement == UIScrollView.Movement.Horizontal;
        return true;
    }

    /// <summary>Orders the children along the scroll axis and lays them out from index 0.</summary>
    public void SortBasedOnScrollMovement()
    {
        if (!CacheScrollView())
        {
            return;
        }
        mChildren.Clear();
        for (int i = 0; i < transform.childCount; ++i)
        {
            mChildren.Add(transform.GetChild(i));
        }
        if (mHorizontal)
        {
            mChildren.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        }
        else
        {
            mChildren.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        }
        ResetChildPositions();
    }

    private void ResetChildPositions()
    {
        for (int i = 0, imax = mChildren.Count; i < imax; ++i)
        {
            Transform t = mChildren[i];
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
            UpdateItem(t, i);
        }
    }

    /// <summary>Moves children that left the view to the far end (within the index bounds) and culls.</summary>
    public void WrapContent()
    {
        if (mPanel == null || mScroll == null)
        {
            return;
        }
        float extents = itemSize * mChildren.Count * 0.5f;
        Vector3[] corners = mPanel.worldCorners;
        for (int i = 0; i < 4; ++i)
        {
            corners[i] = transform.InverseTransformPoint(corners[i]);
        }
        Vector3 center = Vector3.Lerp(corners[0], corners[2], 0.5f);
        bool allWithinRange = true;
        float ext2 = extents * 2f;

        for (int i = 0, imax = mChildren.Count; i < imax; ++i)
        {
            Transform t = mChildren[i];
            float distance = mHorizontal ? t.localPosition.x - center.x : t.localPosition.y - center.y;
            if (distance < -extents || distance > extents)
            {
                Vector3 pos = t.localPosition;
                float step = distance < -extents ? ext2 : -ext2;
                if (mHorizontal)
                {
                    pos.x += step;
                }
                else
                {
                    pos.y += step;
                }
                int realIndex = Mathf.RoundToInt((mHorizontal ? pos.x : pos.y) / itemSize);
                if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
                {
                    t.localPosition = pos;
                    UpdateItem(t, i);
                }
                else
                {
                    allWithinRange = false;
                }
            }
            else if (mFirstTime)
            {
                UpdateItem(t, i);
            }

            if (cullContent)
            {
                float min = (mHorizontal ? corners[0].x : corners[0].y) - itemSize;
                float max = (mHorizontal ? corners[2].x : corners[2].y) + itemSize;
                float p = mHorizontal ? t.localPosition.x : t.localPosition.y;
                NGUITools.SetActive(t.gameObject, p > min && p < max);
            }
        }
        mScroll.restrictWithinPanel = !allWithinRange;
    }

    /// <summary>Reports the child's real index (its position over itemSize) to onInitializeItem.</summary>
    protected virtual void UpdateItem(Transform item, int index)
    {
        if (onInitializeItem == null)
        {
            return;
        }
        int realIndex = mScroll.movement == UIScrollView.Movement.Vertical
            ? Mathf.RoundToInt(item.localPosition.y / itemSize)
            : Mathf.RoundToInt(item.localPosition.x / itemSize);
        onInitializeItem(item.gameObject, index, realIndex);
    }
}
