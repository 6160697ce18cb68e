namespace Assets.Scripts.Core.World.Scene.Element.Command
{
    /// <summary>
    /// Plays an effect at a node of the model: effect name, node name and the tag that
    /// CmdStopEffect stops it by (the tag defaults to the effect name).
    /// </summary>
    public class CmdPlayEffect : FrameCommand
    {
        public string effect;
        public string node;
        public string tag;

        public override bool Parse(string[] paramList)
        {
            if (paramList.Length != 2 && paramList.Length != 3)
            {
                return false;
            }
            effect = paramList[0];
            node = paramList[1];
            tag = paramList.Length == 3 ? paramList[2] : effect;
            return true;
        }

        public override string ToString()
        {
            return GetType().Name + "  " + effect + "," + node + "," + tag;
        }
    }
}
