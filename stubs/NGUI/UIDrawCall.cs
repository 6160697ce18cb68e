// Part of the replacement for the NGUI widget kit: names NGUI's clipping modes (nothing is drawn).
/// <summary>Holds the clipping modes a panel can use; there are no draw calls without a renderer.</summary>
public class UIDrawCall
{
    /// <summary>How a panel clips its content.</summary>
    public enum Clipping
    {
        None = 0,
        TextureMask = 1,
        SoftClip = 3,
        ConstrainButDontClip = 4,
    }
}
