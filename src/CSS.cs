/*
 * Holds the text style presets used to restyle NGUI labels. Each member of Styles other than None
 * is paired with a string constant of exactly the same name. UIStyleModle turns the enum member
 * into that name with ToString, fetches the constant by reflection and passes its text to
 * StyleSheet.ParseFromStyleString. The pairing is by name only, so renaming or adding a member on
 * one side without the other leaves the lookup empty, and the style is silently not applied.
 */
using UnityEngine;

public class CSS
{
    /// <summary>
    /// None is the default for UIPlus.Name and is skipped by UIStyleModle before any lookup, so it
    /// needs no constant. Unity stores enum fields such as UIPlus.Name as integers, so inserting or
    /// reordering members changes which style previously saved components refer to.
    /// </summary>
    public enum Styles
    {
        None,
        LABEL_WHITE_STYLE,
        LABEL_BLUE_STYLE,
        LABEL_BROWN_STYLE,
        LABEL_RED_STYLE,
        BUTTON_BLUE_STYLE,
        BUTTON_GREEN_STYLE,
        BUTTON_YELLOW_STYLE,
        LABEL_EFFECT_WHITE_BLUE_STYLE,
        LABEL_EFFECT_WHITE_GREEN_STYLE,
        LABEL_EFFECT_WHITE_RED_STYLE,
        TOGGLE_BUTTON_UP_STYLE,
        TOGGLE_BUTTON_DOWN_STYLE,
        LABEL_ACTIVE_STYLE,
        LABEL_INACTIVE_STYLE,
        LABEL_EFFECT_GOLD_STYLE,
        LABEL_EFFECT_BROWN_STYLE,
        TOGGLE_BUTTON_UP2_STYLE,
        TOGGLE_BUTTON_DOWN2_STYLE,
    }
    /// <summary>
    /// Every preset uses the same keys. color, effectColor, topColor and bottomColor are four
    /// comma-separated floats in R,G,B,A order on a 0 to 1 scale; for example "1,1,1,1" is opaque
    /// white. fontSize and effectStyle are numbers, and gradient is True or False. All values,
    /// numbers included, are written as quoted strings, and name repeats the constant's own name.
    /// </summary>
    public const string LABEL_WHITE_STYLE = " {\"type\":\"label\",\"name\":\"LABEL_WHITE_STYLE\",\"color\":\"0.9687051,0.9632353,0.9774005,1\",\"fontSize\":\"24\",\"effectStyle\":\"0\",\"effectColor\":\"0.1921569,0.2666667,0.04705882,1\",\"gradient\":\"False\",\"topColor\":\"1,1,1,1\",\"bottomColor\":\"1,0.7098039,0.1764706,1\"}";
    public const string LABEL_BLUE_STYLE = " {\"type\":\"label\",\"name\":\"LABEL_BLUE_STYLE\",\"color\":\"0.02745098,0.1843137,0.4431373,1\",\"fontSize\":\"24\",\"effectStyle\":\"0\",\"effectColor\":\"0,0,0,1\",\"gradient\":\"False\",\"topColor\":\"1,1,1,1\",\"bottomColor\":\"1,0.7098039,0.1764706,1\"}";
    public const string LABEL_BROWN_STYLE = " {\"type\":\"label\",\"name\":\"LABEL_BROWN_STYLE\",\"color\":\"0.427451,0.254902,0.1058824,1\",\"fontSize\":\"24\",\"effectStyle\":\"0\",\"effectColor\":\"0.1921569,0.2666667,0.04705882,1\",\"gradient\":\"False\",\"topColor\":\"1,1,1,1\",\"bottomColor\":\"1,0.7098039,0.1764706,1\"}";
    public const string LABEL_RED_STYLE = " {\"type\":\"label\",\"name\":\"LABEL_RED_STYLE\",\"color\":\"0.572549,0.02352941,0,1\",\"fontSize\":\"24\",\"effectStyle\":\"0\",\"effectColor\":\"0.1921569,0.2666667,0.04705882,1\",\"gradient\":\"False\",\"topColor\":\"1,1,1,1\",\"bottomColor\":\"1,0.7098039,0.1764706,1\"}";
    public const string BUTTON_BLUE_STYLE = " {\"type\":\"label\",\"name\":\"BUTTON_BLUE_STYLE\",\"color\":\"0.9926471,0.9926471,0.9926471,1\",\"fontSize\":\"24\",\"effectStyle\":\"3\",\"effectColor\":\"0,0.3215686,0.6980392,1\",\"gradient\":\"False\",\"topColor\":\"1,1,1,1\",\"bottomColor\":\"1,0.7098039,0.1764706,1\"}";
    public const string BUTTON_GREEN_STYLE = " {\"type\":\"label\",\"name\":\"BUTTON_GREEN_STYLE\",\"color\":\"1,1,1,1\",\"fontSize\":\"24\",\"effectStyle\":\"3\",\"effectColor\":\"0.2588235,0.4588236,0.03529412,1\",\"gradient\":\"False\",\"topColor\":\"1,1,1,1\",\"bottomColor\":\"1,0.7098039,0.1764706,1\"}";
    public const string BUTTON_YELLOW_STYLE = " {\"type\":\"label\",\"name\":\"BUTTON_YELLOW_STYLE\",\"color\":\"1,1,1,1\",\"fontSize\":\"24\",\"effectStyle\":\"3\",\"effectColor\":\"0.6745098,0.254902,0.1882353,1\",\"gradient\":\"False\",\"topColor\":\"1,1,1,1\",\"bottomColor\":\"1,0.7098039,0.1764706,1\"}";
    /// <summary>
    /// These two LABEL_EFFECT_WHITE presets use fontSize 40 instead of 24. The GREEN one keeps
    /// gradient False, so its topColor and bottomColor are copied to the label but only show if the
    /// gradient is switched on.
    /// </summary>
    public const string LABEL_EFFECT_WHITE_BLUE_STYLE = " {\"type\":\"label\",\"name\":\"LABEL_EFFECT_WHITE_BLUE_STYLE\",\"color\":\"1,0.9926471,1,1\",\"fontSize\":\"40\",\"effectStyle\":\"3\",\"effectColor\":\"0.09411766,0.2431373,0.4509804,1\",\"gradient\":\"True\",\"topColor\":\"0.9803922,1,0.9960784,1\",\"bottomColor\":\"0.7568628,0.9568627,1,1\"}";
    public const string LABEL_EFFECT_WHITE_GREEN_STYLE = " {\"type\":\"label\",\"name\":\"LABEL_EFFECT_WHITE_GREEN_STYLE\",\"color\":\"0.8431373,1,0.1647059,1\",\"fontSize\":\"40\",\"effectStyle\":\"3\",\"effectColor\":\"0.1058824,0.3686275,0.003921569,1\",\"gradient\":\"False\",\"topColor\":\"0.9803922,1,0.9960784,1\",\"bottomColor\":\"0.7568628,0.9568627,1,1\"}";
    public const string LABEL_EFFECT_WHITE_RED_STYLE = " {\"type\":\"label\",\"name\":\"LABEL_EFFECT_WHITE_RED_STYLE\",\"color\":\"1,1,1,1\",\"fontSize\":\"24\",\"effectStyle\":\"3\",\"effectColor\":\"0.6705883,0.254902,0.1803922,1\",\"gradient\":\"True\",\"topColor\":\"1,1,1,1\",\"bottomColor\":\"0.6627451,0.227451,0.1607843,1\"}";
    /// <summary>
    /// The UP and DOWN toggle presets share color and effectColor and differ by swapping the
    /// gradient ends. UP has topColor 0.1764706,0.8313726,1,1 over a white bottom. DOWN has a white
    /// top over bottomColor 0.1764706,0.8296144,1,1.
    /// </summary>
    public const string TOGGLE_BUTTON_UP_STYLE = " {\"type\":\"label\",\"name\":\"TOGGLE_BUTTON_UP_STYLE\",\"color\":\"1,0.9926471,1,1\",\"fontSize\":\"24\",\"effectStyle\":\"3\",\"effectColor\":\"0.1529412,0.5529412,0.8509805,1\",\"gradient\":\"True\",\"topColor\":\"0.1764706,0.8313726,1,1\",\"bottomColor\":\"1,1,1,1\"}";
    public const string TOGGLE_BUTTON_DOWN_STYLE = " {\"type\":\"label\",\"name\":\"TOGGLE_BUTTON_DOWN_STYLE\",\"color\":\"1,0.9926471,1,1\",\"fontSize\":\"24\",\"effectStyle\":\"3\",\"effectColor\":\"0.1529412,0.5529412,0.8509805,1\",\"gradient\":\"True\",\"topColor\":\"1,1,1,1\",\"bottomColor\":\"0.1764706,0.8296144,1,1\"}";
    /// <summary>
    /// LABEL_ACTIVE_STYLE and LABEL_INACTIVE_STYLE differ in color and in effectStyle (3 versus 0),
    /// so switching a label between them changes its effect style as well as its color.
    /// </summary>
    public const string LABEL_ACTIVE_STYLE = " {\"type\":\"label\",\"name\":\"LABEL_ACTIVE_STYLE\",\"color\":\"0.9568627,0.8470588,0.2627451,1\",\"fontSize\":\"24\",\"effectStyle\":\"3\",\"effectColor\":\"0.4784314,0.2509804,0,1\",\"gradient\":\"False\",\"topColor\":\"1,1,1,1\",\"bottomColor\":\"0.1764706,0.8296144,1,1\"}";
    public const string LABEL_INACTIVE_STYLE = " {\"type\":\"label\",\"name\":\"LABEL_INACTIVE_STYLE\",\"color\":\"0.09411766,0.2470588,0.4627451,1\",\"fontSize\":\"24\",\"effectStyle\":\"0\",\"effectColor\":\"0.1529412,0.5529412,0.8509805,1\",\"gradient\":\"False\",\"topColor\":\"1,1,1,1\",\"bottomColor\":\"0.1764706,0.8296144,1,1\"}";
    public const string LABEL_EFFECT_GOLD_STYLE = " {\"type\":\"label\",\"name\":\"LABEL_EFFECT_GOLD_STYLE\",\"color\":\"1,1,1,1\",\"fontSize\":\"24\",\"effectStyle\":\"3\",\"effectColor\":\"0.372549,0.2,0.0627451,1\",\"gradient\":\"True\",\"topColor\":\"1,1,0.7394572,1\",\"bottomColor\":\"0.9960785,0.6392157,0.06666667,1\"}";
    public const string LABEL_EFFECT_BROWN_STYLE = " {\"type\":\"label\",\"name\":\"LABEL_EFFECT_BROWN_STYLE\",\"color\":\"1,1,1,1\",\"fontSize\":\"34\",\"effectStyle\":\"3\",\"effectColor\":\"0.4627451,0.2627451,0.09411766,1\",\"gradient\":\"True\",\"topColor\":\"1,1,1,1\",\"bottomColor\":\"0.7,0.7,0.7,1\"}";
    /// <summary>
    /// UP2 and DOWN2 set gradient False, so unlike the first toggle pair they rely on color and
    /// effectColor alone. Their topColor and bottomColor are copied but not shown while the
    /// gradient is off.
    /// </summary>
    public const string TOGGLE_BUTTON_UP2_STYLE = " {\"type\":\"label\",\"name\":\"TOGGLE_BUTTON_UP2_STYLE\",\"color\":\"1,0.9926471,1,1\",\"fontSize\":\"24\",\"effectStyle\":\"3\",\"effectColor\":\"0.02745098,0.2901961,0.4039216,1\",\"gradient\":\"False\",\"topColor\":\"0.1764706,0.8313726,1,1\",\"bottomColor\":\"1,1,1,1\"}";
    public const string TOGGLE_BUTTON_DOWN2_STYLE = " {\"type\":\"label\",\"name\":\"TOGGLE_BUTTON_DOWN2_STYLE\",\"color\":\"0.6470588,0.9294118,0.9764706,1\",\"fontSize\":\"24\",\"effectStyle\":\"3\",\"effectColor\":\"0.01960784,0.2901961,0.4039216,1\",\"gradient\":\"False\",\"topColor\":\"1,1,1,1\",\"bottomColor\":\"0.1764706,0.8296144,1,1\"}";
}
