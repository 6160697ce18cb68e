using System.Globalization;

namespace Assets.Scripts.Core.World.Scene.Element.Command
{
    /// <summary>
    /// Flies an effect from one node to another: effect name, start node, end node and the
    /// flight time in seconds.
    /// </summary>
    public class CmdPlayFlyEffect : FrameCommand
    {
        public string effect;
        public string fromNode;
        public string toNode;
        public float time;

        public override bool Parse(string[] paramList)
        {
            if (paramList.Length != 4)
            {
                return false;
            }
            effect = paramList[0];
            fromNode = paramList[1];
            toNode = paramList[2];
            return float.TryParse(paramList[3], NumberStyles.Float, CultureInfo.InvariantCulture, out time);
        }

        public override string ToString()
        {
            return GetType().Name + "  " + effect + "," + fromNode + "," + toNode + "," + time;
        }
    }
}
