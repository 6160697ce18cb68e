/*
 * Reads fog start and end distances from two parameter strings and prints them back as text.
 */
using System.Globalization;

namespace Assets.Scripts.Core.World.Scene.Element.Command
{
    /// <summary>
    /// Sets where the fog starts and ends.
    /// </summary>
    public class CmdChangeFogDist : FrameCommand
    {
        public float start;
        public float end;

        public override bool Parse(string[] paramList)
        {
            // Any count other than two fails.
            if (paramList.Length != 2)
            {
                return false;
            }
            // Start is parsed before end, with invariant culture; a bad start skips end.
            return float.TryParse(paramList[0], NumberStyles.Float, CultureInfo.InvariantCulture, out start)
                && float.TryParse(paramList[1], NumberStyles.Float, CultureInfo.InvariantCulture, out end);
        }

        public override string ToString()
        {
            return GetType().Name + "  " + start + "," + end;
        }
    }
}
