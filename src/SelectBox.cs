using System;
using UnityEngine;

/// <summary>
/// A tick box. Clicking it flips IsSelect and reports through OnChange with its Index; inside a
/// SelectMenu a click selects it in the menu instead (a ticked box stays ticked). Setting IsSelect
/// from code only changes the tick. The tick is the child "Sprite_Select", shown while selected.
/// </summary>
public class SelectBox : MonoBehaviour
{
    /// <summary>Runs after a click changed the box; the argument is Index.</summary>
    public Action<int> OnChange;

    /// <summary>Position of the box in its menu (0 when alone).</summary>
    public int Index;

    /// <summary>The menu the box belongs to, if any; set by the menu.</summary>
    public SelectMenu Menu;

    private bool mIsSelect;
    private GameObject mTick;

    public bool IsSelect
    {
        get { return mIsSelect; }
        set
        {
            mIsSelect = value;
            UpdateTick();
        }
    }

    private void Start()
    {
        UpdateTick();
    }

    private void OnClick()
    {
        if (!enabled)
        {
            return;
        }
        if (Menu != null)
        {
            Menu.SelectIndex = Index;
            return;
        }
        IsSelect = !IsSelect;
        if (OnChange != null)
        {
            OnChange(Index);
        }
    }

    private void UpdateTick()
    {
        if (mTick == null)
        {
            Transform tick = transform.Find("Sprite_Select");
            if (tick == null)
            {
                return;
            }
            mTick = tick.gameObject;
        }
        mTick.SetActive(mIsSelect);
    }
}
