/*
 * Reads near and far clip distances from two parameter strings and prints them back as text.
 */
using System.Globalization;

namespace Assets.Scripts.Core.World.Scene.Element.Command
{
    /// <summary>
    /// Sets the camera's near and far clip planes.
    /// </summary>
    public class CmdChangeCameraClipPlane : FrameCommand
    {
        public float near;
        public float far;

        public override bool Parse(string[] paramList)
        {
            // Exactly two entries are required, near first then far.
            if (paramList.Length != 2)
            {
                return false;
            }
            // Parsing uses invariant culture and stops at the first entry that fails.
            return float.TryParse(paramList[0], NumberStyles.Float, CultureInfo.InvariantCulture, out near)
                && float.TryParse(paramList[1], NumberStyles.Float, CultureInfo.InvariantCulture, out far);
        }

        public override string ToString()
        {
            return GetType().Name + "  " + near + "," + far;
        }
    }
}
