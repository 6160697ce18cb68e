using System;
using UnityEngine;

/// <summary>
/// Radio choice over the SelectBoxes under this object, in child order: exactly the box at
/// SelectIndex is ticked. Clicking a box selects it; OnChange runs whenever the index changes,
/// also when it is set from code.
/// </summary>
public class SelectMenu : MonoBehaviour
{
    /// <summary>Runs after the selected index changed; the argument is the new index.</summary>
    public Action<int> OnChange;

    private SelectBox[] mBoxes;
    private int mSelectIndex = -1;

    public int SelectIndex
    {
        get { return mSelectIndex; }
        set
        {
            if (value == mSelectIndex)
            {
                return;
            }
            mSelectIndex = value;
            SelectBox[] boxes = CollectBoxes();
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].IsSelect = i == mSelectIndex;
            }
            if (OnChange != null)
            {
                OnChange(mSelectIndex);
            }
        }
    }

    private void Awake()
    {
        CollectBoxes();
    }

    private SelectBox[] CollectBoxes()
    {
        if (mBoxes == null)
        {
            mBoxes = GetComponentsInChildren<SelectBox>(true);
            for (int i = 0; i < mBoxes.Length; i++)
            {
                mBoxes[i].Index = i;
                mBoxes[i].Menu = this;
                mBoxes[i].IsSelect = i == mSelectIndex;
            }
        }
        return mBoxes;
    }
}
