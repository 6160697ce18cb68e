// Part of the replacement for the NGUI widget kit: one sprite's entry in an atlas.
/// <summary>One sprite of an atlas: its name and pixel size.</summary>
public class UISpriteData
{
    public string name = "Sprite";
    public int width = 0;
    public int height = 0;
}
