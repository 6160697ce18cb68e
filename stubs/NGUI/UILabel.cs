// Part of the replacement for the NGUI widget kit: a text widget (text and style, no font renderer).
using System.Text;
using UnityEngine;

/// <summary>
/// A widget showing text in a style: size, outline or shadow, and an optional gradient. There is
/// no font: when the overflow mode resizes the label, its size is estimated from the characters
/// (half the font size wide for a narrow character, the full size for a wide one, one font size
/// per line), markup such as [ff0000] or [-] not counted.
/// </summary>
public class UILabel : UIWidget
{
    /// <summary>Outline or shadow drawn behind the text.</summary>
    public enum Effect
    {
        None,
        Shadow,
        Outline,
        Outline8,
    }

    /// <summary>What happens when the text does not fit: shrink or cut it, or resize the label to it.</summary>
    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    private string mText = string.Empty;
    private int mFontSize = 16;
    private Effect mEffectStyle = Effect.None;
    private Color mEffectColor = Color.black;
    private bool mApplyGradient = false;
    private Color mGradientTop = Color.white;
    private Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);
    private Overflow mOverflow = Overflow.ShrinkContent;

    /// <summary>The text shown (never null).</summary>
    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? string.Empty;
            ApplyOverflow();
        }
    }

    /// <summary>Font size in pixels (0 to 256).</summary>
    public int fontSize
    {
        get { return mFontSize; }
        set
        {
            mFontSize = Mathf.Clamp(value, 0, 256);
            ApplyOverflow();
        }
    }

    /// <summary>What happens when the text does not fit; the resizing modes size the label at once.</summary>
    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set
        {
            mOverflow = value;
            ApplyOverflow();
        }
    }

    /// <summary>Width in pixels; a ResizeHeight label re-wraps its text to it.</summary>
    public override int width
    {
        get { return mWidth; }
        set
        {
            base.width = value;
            ApplyOverflow();
        }
    }

    /// <summary>Outline or shadow style.</summary>
    public Effect effectStyle
    {
        get { return mEffectStyle; }
        set { mEffectStyle = value; }
    }

    /// <summary>Color of the outline or shadow.</summary>
    public Color effectColor
    {
        get { return mEffectColor; }
        set { mEffectColor = value; }
    }

    /// <summary>Shade the text from gradientTop to gradientBottom.</summary>
    public bool applyGradient
    {
        get { return mApplyGradient; }
        set { mApplyGradient = value; }
    }

    /// <summary>Color at the top of the gradient.</summary>
    public Color gradientTop
    {
        get { return mGradientTop; }
        set { mGradientTop = value; }
    }

    /// <summary>Color at the bottom of the gradient.</summary>
    public Color gradientBottom
    {
        get { return mGradientBottom; }
        set { mGradientBottom = value; }
    }

    /// <summary>ResizeFreely: width and height fit the text; ResizeHeight: the height fits the text wrapped at the width.</summary>
    private void ApplyOverflow()
    {
        if (mOverflow == Overflow.ResizeFreely)
        {
            Vector2 size = Measure(0);
            mWidth = Mathf.Max(2, Mathf.CeilToInt(size.x));
            mHeight = Mathf.Max(2, Mathf.CeilToInt(size.y));
        }
        else if (mOverflow == Overflow.ResizeHeight)
        {
            mHeight = Mathf.Max(2, Mathf.CeilToInt(Measure(mWidth).y));
        }
    }

    /// <summary>Estimated size of the text, wrapped at wrapWidth when above 0.</summary>
    private Vector2 Measure(int wrapWidth)
    {
        string s = StripSymbols(mText);
        if (s.Length == 0)
        {
            return Vector2.zero;
        }
        float maxWidth = 0f;
        float lineWidth = 0f;
        int lines = 1;
        for (int i = 0; i < s.Length; ++i)
        {
            char c = s[i];
            if (c == '\n')
            {
                maxWidth = Mathf.Max(maxWidth, lineWidth);
                lineWidth = 0f;
                ++lines;
                continue;
            }
            float w = IsWide(c) ? mFontSize : mFontSize * 0.5f;
            if (wrapWidth > 0 && lineWidth > 0f && lineWidth + w > wrapWidth)
            {
                maxWidth = Mathf.Max(maxWidth, lineWidth);
                lineWidth = 0f;
                ++lines;
            }
            lineWidth += w;
        }
        maxWidth = Mathf.Max(maxWidth, lineWidth);
        return new Vector2(maxWidth, lines * mFontSize);
    }

    /// <summary>East Asian ideographs, kana, hangul and full-width forms take a full square.</summary>
    private static bool IsWide(char c)
    {
        return (c >= 0x1100 && c <= 0x115F) || (c >= 0x2E80 && c <= 0xA4CF) || (c >= 0xAC00 && c <= 0xD7A3)
            || (c >= 0xF900 && c <= 0xFAFF) || (c >= 0xFF00 && c <= 0xFF60);
    }

    /// <summary>The text without NGUI markup: [rrggbb], [rrggbbaa], [-], [b] [i] [u] [s] [sub] [sup] and their closings, [url=..], [/url].</summary>
    private static string StripSymbols(string text)
    {
        if (text.IndexOf('[') < 0)
        {
            return text;
        }
        StringBuilder sb = new StringBuilder(text.Length);
        int i = 0;
        while (i < text.Length)
        {
            if (text[i] == '[')
            {
                int close = text.IndexOf(']', i + 1);
                if (close > i && IsSymbol(text.Substring(i + 1, close - i - 1)))
                {
                    i = close + 1;
                    continue;
                }
            }
            sb.Append(text[i]);
            ++i;
        }
        return sb.ToString();
    }

    private static bool IsSymbol(string tag)
    {
        string t = tag.StartsWith("/") ? tag.Substring(1) : tag;
        if (t == "-" || t == "b" || t == "i" || t == "u" || t == "s" || t == "sub" || t == "sup" || t == "url" || tag.StartsWith("url="))
        {
            return true;
        }
        if (tag.Length != 6 && tag.Length != 8)
        {
            return false;
        }
        for (int i = 0; i < tag.Length; ++i)
        {
            if (!System.Uri.IsHexDigit(tag[i]))
            {
                return false;
            }
        }
        return true;
    }
}
