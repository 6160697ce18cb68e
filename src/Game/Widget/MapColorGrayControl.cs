namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// Greys out a planet picture (planets not yet reached) the way BtnColorGrayControl greys out a button.
    /// </summary>
    public class MapColorGrayControl : BtnColorGrayControl
    {
    }
}
