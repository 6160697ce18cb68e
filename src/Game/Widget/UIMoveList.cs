/*
 * A vertical list that shows a long data list through a small, reused set of item views.
 * SetDataProvider copies the data and creates or recycles up to twice as many views as fit in the
 * clip height. It lays them out one itemHeight apart and hooks OnMove to the panel's clip
 * movement. OnMove moves views that drift more than half the strip's height from the clip center
 * to the opposite end, and rebinds them to the next or previous data index, which mxShowIndex
 * tracks. Selection is stored as a data index, so it survives rebinding, and onChange fires on
 * each selection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    class UIMoveList : MonoBehaviour
    {
        private UIPanel mPanel;
        private UIScrollView mScrollview;
        /// <summary>
        /// Row spacing. The first SetDataProvider call reads it to size the view pool, and every
        /// call reads it to place views at y = -itemHeight * i.
        /// </summary>
        public int itemHeight = 50;

        private List<ListItem> itemList = new List<ListItem>();
        private List<ListItem> destoryItems = new List<ListItem>();
        private List<System.Object> data = new List<object>();
        private ListItem currentItem;
        private ListItem lastItem;

        /// <summary>
        /// pageSize is the total data count; visableSize is the number of views in use, never above
        /// pageSize or twice needItemCount.
        /// </summary>
        private int pageSize;
        private int visableSize;

        private int needItemCount;

        private bool init = true;
        /// <summary>
        /// The highest data index bound to a view; the views cover mxShowIndex - visableSize + 1 up
        /// to mxShowIndex.
        /// </summary>
        private int mxShowIndex;

        private int selectedIndex;

        private Action sc = null;
        public event System.Action onChange
        {
            add{ sc += value; }
            remove{ sc -= value; }
        }

        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
        }

        public System.Object SelectedData
        {
            get
            {
                if (selectedIndex >= 0 && data != null && data.Count > 0)
                {
                    return data[selectedIndex];
                }
                return null;
            }
        }

        public List<System.Object> Datas
        {
            get
            {
                return data;
            }
        }

        //T 每项元素对应的ListItem类
        //D 数据源List类
        public void SetDataProvider<T, D>(List<D> sourceData, int startSelectIndex = -1) where T : ListItem, new()
        {
            // The scroll view lookup and pool sizing run only on the first call: a 500-pixel clip
            // height with itemHeight 50 gives needItemCount 10 and at most 20 views.
            if (init)
            {
                init = false;
                mScrollview = transform.GetComponentInChildren<UIScrollView>();
                mPanel = mScrollview.panel;

                needItemCount = Mathf.FloorToInt(mPanel.baseClipRegion.w / itemHeight);
            }

            // The source is copied, so later changes to sourceData are not seen; a null source
            // throws here.
            List<System.Object> temp = new List<System.Object>();
            foreach (var item in sourceData)
            {
                temp.Add(item);
            }
            data = temp;
            pageSize = data.Count;

            if (pageSize > needItemCount * 2)
            {
                visableSize = needItemCount * 2;
            }
            else
            {
                visableSize = pageSize;
            }

            // Views beyond the old count come from the pool first and only then from new instances
            // of T; reused views are not checked against T.
            var lastNum = itemList.Count;
            mxShowIndex = visableSize-1;
            selectedIndex = startSelectIndex;
            for (int i = 0; i < visableSize; ++i)
            {
                ListItem item;
                if (i < lastNum)
                {
                    item = itemList[i];
                }
                else
                {
                    if (destoryItems.Count > 0)
                    {
                        item = destoryItems[0];
                        item.IsActive = true;
                        destoryItems.RemoveAt(0);
                    }
                    else
                    {
                        // A new view gets a collider if it lacks one, so it can receive clicks,
                        // and a UIDragScrollView bound to this scroll view, so dragging it scrolls
                        // the list.
                        item = (ListItem)Activator.CreateInstance(typeof(T));
                        item.Show(mScrollview.transform);
                        var comp = item.gameObject.GetComponent<Collider>();
                        if (comp == null)
                        {
                            NGUITools.AddWidgetCollider(item.gameObject);
                        }
                        var comp2 = item.gameObject.GetComponent<UIDragScrollView>();
                        if (comp2 == null)
                        {
                            UIDragScrollView dragScrollView = item.gameObject.AddComponent<UIDragScrollView>();
                            dragScrollView.scrollView = mScrollview;
                        }
                    }
                    itemList.Add(item);
                }
                item.LocalPostion = new Vector3(0, -itemHeight * i);
                item.OnClick -= OnSelectCallBack;
                item.OnClick += OnSelectCallBack;
            }

            // Surplus views are removed from the end backwards, so RemoveAt never shifts indices
            // still to be visited, and are parked inactive in the pool.
            for (int i = lastNum - 1; i >= visableSize; --i)
            {
                var item = itemList[i];
                itemList.RemoveAt(i);
                item.IsActive = false;
                destoryItems.Add(item);
            }
            mScrollview.ResetPosition();
            // Assignment rather than += replaces any earlier handler, so repeated calls leave only
            // one OnMove.
            mPanel.onClipMove = OnMove;
            for (int i = 0, imax = visableSize; i < imax; ++i)
            {
                var item = itemList[i];
                SetOneItemValue(item, i);
            }
        }

        private void SetOneItemValue(ListItem item, int index)
        {

            if (index >=pageSize)
            {
                item.gameObject.SetActive(false);
                return;
            }
            else
            {
                item.gameObject.SetActive(true);
            }

            item.ItemIndex = index;
            item.Data = data[index];

            // Rebinding the selected index runs OnSelectCallBack again, which highlights this view
            // and raises onChange; every other row is cleared because a recycled view may still
            // carry an old highlight.
            if(index == selectedIndex)
            {
                OnSelectCallBack(item);
            }
            else
            {
                item.IsSelected = false;
            }
        }

        private void OnSelectCallBack(object param)
        {
            currentItem = (ListItem)param;
            
            if (currentItem == null || currentItem.Data == null)
            {
                return;
            }

            currentItem.IsSelected = true;
            if (lastItem != null && (object)lastItem != (object)currentItem)
            {
                lastItem.IsSelected = false;
            }
            lastItem = currentItem;
            selectedIndex = currentItem.ItemIndex;

            if(sc != null)
            {
                sc();
            }
        }

        public void UpdateData(System.Object theData, int index, bool isSelect = false)
        {
            // Out-of-range indices are ignored. If no view currently shows this index, only the
            // stored data changes, and the new value appears the next time a view is bound to it.
            if(index < 0 || data.Count <= index)
            {
                return;
            }
            data[index] = theData;
            foreach (var item in itemList)
            {
                if(item.ItemIndex == index)
                {
                    if(isSelect)
                    {
                        selectedIndex = index;
                        SetOneItemValue(item, index);
                    }
                    else
                    {
                        item.Data = theData;
                    }
                    break;
                }
            }
        }

        private void OnMove(UIPanel panel)
        {
            // When every row has its own view there is nothing to recycle; this also covers an
            // empty list.
            if (visableSize == pageSize)
            {
                return;
            }
            var itemH = itemHeight;
            // Half the strip's height: with itemHeight 50 and 20 views it is 500, and a wrapped
            // view moves by 1000, one full strip.
            float halfY = itemH * 0.5f * (visableSize);

            Vector3[] corners = mPanel.worldCorners;
            for (int j = 0; j < 4; ++j)
            {
                Vector3 v = corners[j];
                v = mPanel.transform.InverseTransformPoint(v);
                corners[j] = v;
            }
            Vector3 center = Vector3.Lerp(corners[0], corners[2], 0.5f);
            // final keeps list order; high is insertion-sorted from highest y to lowest and low
            // from lowest to highest, gaining one view per pass.
            List<ListItem> final = new List<ListItem>();
            List<ListItem> high = new List<ListItem>();
            List<ListItem> low = new List<ListItem>();
            int v0 = 0;
            for (int i = 0; i < visableSize; ++i)
            {
                final.Add(itemList[i]);
                var t = itemList[i].gameObject.transform;
                float diffY0 = t.localPosition.y - center.y;
                // v0 records whether a view lies more than halfY below (-1) or above (1) the
                // center; the last such view found decides.
                if (diffY0 < -halfY)
                {
                    v0 = -1;
                }
                else if (diffY0 > halfY)
                {
                    v0 = 1;
                }

                if (i == 0)
                {
                    high.Add(itemList[i]);
                    low.Add(itemList[i]);
                }
                for (int j = 0; j < i; ++j)
                {
                    float yh = high[j].gameObject.transform.localPosition.y;
                    if (t.localPosition.y <= yh)
                    {
                        if (j == high.Count - 1)
                        {
                            high.Add(itemList[i]);
                        }
                    }
                    else
                    {
                        high.Insert(j, itemList[i]);
                        break;
                    }
                }
                for (int j = 0; j < i; ++j)
                {
                    float yl = low[j].gameObject.transform.localPosition.y;
                    if (t.localPosition.y > yl)
                    {
                        if (j == low.Count - 1)
                        {
                            low.Add(itemList[i]);
                        }
                    }
                    else
                    {
                        low.Insert(j, itemList[i]);
                        break;
                    }
                }
            }
            // Views above are wrapped highest first, so each takes the next index and lands below
            // the one before; views below are wrapped lowest first for the same reason going
            // upward.
            if (v0 == 1)
            {
                final = high;
            }
            else if (v0 == -1)
            {
                final = low;
            }
            float diffY = 0;
            for (int i = 0; i < visableSize; ++i)
            {
                var t = final[i].gameObject.transform;
                diffY = t.localPosition.y - center.y;
                bool chanage = false;
                if (diffY < -halfY)
                {
                    if (mxShowIndex > visableSize - 1)
                    {
                        chanage = true;
                    }
                    if (chanage)
                    {
                        // With 20 views showing rows 10 to 29, the bottom view moves up one strip,
                        // takes row 9, and mxShowIndex drops to 28.
                        t.localPosition += new Vector3(0, halfY * 2, 0);

                        SetOneItemValue(final[i], mxShowIndex - visableSize);
                        --mxShowIndex;
                    }
                }
                else if (diffY > halfY)
                {
                    if (mxShowIndex < pageSize - 1)
                    {
                        chanage = true;
                    }

                    if (chanage)
                    {
                        // With rows 0 to 19 shown, the top view moves down one strip and takes row
                        // 20, leaving mxShowIndex at 20.
                        t.localPosition -= new Vector3(0, halfY * 2, 0);

                        ++mxShowIndex;

                        SetOneItemValue(final[i], mxShowIndex);
                    }
                }
            }
        }
    }
}
