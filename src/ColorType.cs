/*
 * Wraps text in NGUI color markup, picking the color from a star level. The hex string constants
 * are the palette that GetColorByStar chooses from, and callers can also use them directly in the
 * same "[RRGGBB]text[-]" form.
 */
using System;
using Assets.Scripts.Game.Constant;

/// <summary>
/// 该类用于  ngui 字体颜色的标识
/// </summary>
public class ColorType
{
    public const string COLOR_WHITLE = "FFFFFF";

    public const string COLOR_GREEN = "B1FF35";

    public const string COLOR_BLUE = "00FFF6";

    public const string COLOR_PURPLE = "E97DED";

    public const string COLOR_ORANGE = "FFAB3B";

    public const string COLOR_RED = "EF323E";

    public const string COLOR_GOLD = "FFD235";

    public const string COLOR_GRAY = "303030";

    public const string COLOR_YELLOW = "FFFF00";

	public const string COLOR_LIGHT_BLUE = "ADD8E6";

	public const string COLOR_LIGHT_RED = "FF69B4";

	public const string COLOR_BLACK ="000000";

	public const string COLOR_TEXT_ORANGE = "ffa966";

	public const string COLOR_RED_BROWN = "991D1D";//模块数值颜色

	public const string COLOR_CHAT_WHITE="fff2df"; //聊天字体颜色

    /// <summary>
    /// 根据星级获取颜色
    /// </summary>
	public static string GetColorByStar(int star, string content, bool usedBlackOutLine = false)
    {
        // Every branch of the switch assigns colorStr, so the empty starting value never reaches
        // the output.
        string colorStr = String.Empty;
        // Star 1 and any unlisted value (0, negatives, 8 and above) give white. The case order
        // does not follow the numbers: 6 maps to gold and 7 to red.
        switch (star)
        {
            case 1:
                colorStr = ColorType.COLOR_WHITLE;
                break;
            case 2:
                colorStr = ColorType.COLOR_GREEN;
                break;
            case 3:
                colorStr = ColorType.COLOR_BLUE;
                break;
            case 4:
                colorStr = ColorType.COLOR_PURPLE;
			// When usedBlackOutLine is true, star 4 replaces the purple constant with a separate
			// literal hex value. Stars 4 and 7 are the only levels with such an override.
			if(usedBlackOutLine){
				colorStr="deb9fb";
			}
                break;
            case 5:
                colorStr = ColorType.COLOR_ORANGE;
                break;
            case 7:
                colorStr = ColorType.COLOR_RED;
			if(usedBlackOutLine){
				colorStr="fd5353";
			}
                break;
            case 6:
                colorStr = ColorType.COLOR_GOLD;
                break;
            default:
                colorStr = ColorType.COLOR_WHITLE;
                break;
        }

        // Example: star 3 with content "Sword" gives "[00FFF6]Sword[-]". The trailing "[-]" closes
        // the color tag, so text after it keeps its own color.
        return String.Format("[{0}]{1}[-]", colorStr, content);
    }
}
