/*
 * Turns a command's parameter strings into a fog colour and prints it back as text.
 */
using System.Globalization;

namespace Assets.Scripts.Core.World.Scene.Element.Command
{
    /// <summary>
    /// Sets the fog colour. Takes r, g, b and an optional a, each 0 to 1.
    /// </summary>
    public class CmdChangeFogColor : FrameCommand
    {
        public float r;
        public float g;
        public float b;
        public float a = 1f;

        public override bool Parse(string[] paramList)
        {
            // Three or four entries are accepted; other counts fail at once.
            if (paramList.Length != 3 && paramList.Length != 4)
            {
                return false;
            }
            // Each channel parses with invariant culture, and the chain ends at the first entry
            // that is not a number.
            bool ok = float.TryParse(paramList[0], NumberStyles.Float, CultureInfo.InvariantCulture, out r)
                && float.TryParse(paramList[1], NumberStyles.Float, CultureInfo.InvariantCulture, out g)
                && float.TryParse(paramList[2], NumberStyles.Float, CultureInfo.InvariantCulture, out b);
            // Only a fourth entry replaces alpha's default of 1.
            if (ok && paramList.Length == 4)
            {
                ok = float.TryParse(paramList[3], NumberStyles.Float, CultureInfo.InvariantCulture, out a);
            }
            return ok;
        }

        public override string ToString()
        {
            return GetType().Name + "  " + r + "," + g + "," + b + "," + a;
        }
    }
}
