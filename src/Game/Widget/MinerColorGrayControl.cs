namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// Greys out a miner picture (miners not yet hired) the way BtnColorGrayControl greys out a button.
    /// </summary>
    public class MinerColorGrayControl : BtnColorGrayControl
    {
    }
}
