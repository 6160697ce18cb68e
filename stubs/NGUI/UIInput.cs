// Part of the replacement for the NGUI widget kit: a text input field (value and events, no keyboard UI).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// An editable text field. Its label shows the value, or the default text while it is empty and not
/// selected. Setting value runs onChange. While selected (a press on it, or OnSelect(true), as NGUI's
/// touch handling sends), the characters typed each frame (Input.inputString) are inserted;
/// backspace deletes and Enter runs onSubmit.
/// </summary>
public class UIInput : MonoBehaviour
{
    /// <summary>The input whose onChange/onSubmit list is running, else null.</summary>
    public static UIInput current;
    /// <summary>The input being typed into, else null.</summary>
    public static UIInput selection;

    /// <summary>Label showing the text.</summary>
    public UILabel label;
    /// <summary>Most characters accepted (0: no limit).</summary>
    public int characterLimit = 0;
    /// <summary>Selecting the field selects its whole text, so the first typed character replaces it.</summary>
    public bool selectAllTextOnFocus = true;
    /// <summary>Run when Enter is pressed (or Submit is called).</summary>
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    /// <summary>Run each time the value changes.</summary>
    public List<EventDelegate> onChange = new List<EventDelegate>();

    protected string mValue = string.Empty;
    protected string mDefaultText = string.Empty;
    private bool mDoInit = true;
    /// <summary>The whole text is selected (set on focus when selectAllTextOnFocus).</summary>
    private bool mAllSelected = false;

    /// <summary>Text shown while the field is empty and not selected.</summary>
    public string defaultText
    {
        get
        {
            Init();
            return mDefaultText;
        }
        set
        {
            Init();
            mDefaultText = value ?? string.Empty;
            UpdateLabel();
        }
    }

    /// <summary>The text typed (cut to characterLimit); a change runs onChange.</summary>
    public string value
    {
        get
        {
            Init();
            return mValue;
        }
        set
        {
            Init();
            string v = value ?? string.Empty;
            if (characterLimit > 0 && v.Length > characterLimit)
            {
                v = v.Substring(0, characterLimit);
            }
            if (mValue != v)
            {
                mValue = v;
                UpdateLabel();
                ExecuteOnChange();
            }
        }
    }

    /// <summary>Old name of value.</summary>
    public string text
    {
        get { return value; }
        set { this.value = value; }
    }

    /// <summary>Old name of isSelected.</summary>
    public bool selected
    {
        get { return isSelected; }
        set { isSelected = value; }
    }

    /// <summary>True while this field receives typed characters.</summary>
    public bool isSelected
    {
        get { return ReferenceEquals(selection, this); }
        set
        {
            if (value == isSelected)
            {
                return;
            }
            if (value)
            {
                if (selection != null && !ReferenceEquals(selection, this))
                {
                    selection.isSelected = false;
                }
                selection = this;
                mAllSelected = selectAllTextOnFocus && !string.IsNullOrEmpty(mValue);
            }
            else
            {
                selection = null;
            }
            UpdateLabel();
        }
    }

    protected virtual void Awake()
    {
        Init();
    }

    /// <summary>Finds the label and takes its first text as the default text.</summary>
    protected void Init()
    {
        if (!mDoInit)
        {
            return;
        }
        mDoInit = false;
        if (label == null)
        {
            label = GetComponentInChildren<UILabel>();
        }
        if (label != null && string.IsNullOrEmpty(mDefaultText))
        {
            mDefaultText = label.text;
        }
        UpdateLabel();
    }

    /// <summary>Shows the value, or the default text while empty and not selected.</summary>
    private void UpdateLabel()
    {
        if (label == null)
        {
            return;
        }
        label.text = string.IsNullOrEmpty(mValue) && !isSelected ? mDefaultText : mValue;
    }

    /// <summary>Runs onSubmit with this input as current.</summary>
    public void Submit()
    {
        if (!NGUITools.GetActive(this) || current != null)
        {
            return;
        }
        current = this;
        try
        {
            EventDelegate.Execute(onSubmit);
        }
        finally
        {
            current = null;
        }
    }

    /// <summary>Runs onChange with this input as current.</summary>
    protected void ExecuteOnChange()
    {
        if (current != null || !EventDelegate.IsValid(onChange))
        {
            return;
        }
        current = this;
        try
        {
            EventDelegate.Execute(onChange);
        }
        finally
        {
            current = null;
        }
    }

    /// <summary>
    /// Inserts typed text at the end: backspace deletes the last character, Enter submits. When the
    /// whole text is selected, the first character or backspace replaces it.
    /// </summary>
    public void Insert(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        StringBuilder sb = new StringBuilder(mValue);
        bool submit = false;
        for (int i = 0; i < text.Length; ++i)
        {
            char c = text[i];
            if (c == '\n' || c == '\r')
            {
                submit = true;
                continue;
            }
            if (c != '\b' && c < ' ')
            {
                continue;
            }
            if (mAllSelected)
            {
                mAllSelected = false;
                sb.Length = 0;
                if (c == '\b')
                {
                    continue;
                }
            }
            if (c == '\b')
            {
                if (sb.Length > 0)
                {
                    sb.Length -= 1;
                }
            }
            else if (characterLimit <= 0 || sb.Length < characterLimit)
            {
                sb.Append(c);
            }
        }
        value = sb.ToString();
        if (submit)
        {
            Submit();
        }
    }

    protected virtual void Update()
    {
        if (!isSelected)
        {
            return;
        }
        string typed = Input.inputString;
        bool enterInText = !string.IsNullOrEmpty(typed) && (typed.IndexOf('\n') >= 0 || typed.IndexOf('\r') >= 0);
        if (!string.IsNullOrEmpty(typed))
        {
            Insert(typed);
        }
        if (!enterInText && (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)))
        {
            Submit();
        }
    }

    protected virtual void OnSelect(bool selected)
    {
        isSelected = selected;
    }

    protected virtual void OnPress(bool pressed)
    {
        if (pressed && enabled && gameObject.activeInHierarchy)
        {
            isSelected = true;
        }
    }

    protected virtual void OnDisable()
    {
        if (isSelected)
        {
            isSelected = false;
        }
    }
}
