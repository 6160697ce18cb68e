/*
 * Reads a single field-of-view value from a command's parameters and prints it back as text.
 */
using System.Globalization;

namespace Assets.Scripts.Core.World.Scene.Element.Command
{
    /// <summary>
    /// Sets the camera's field of view.
    /// </summary>
    public class CmdChangeCameraFov : FrameCommand
    {
        public float fov;

        public override bool Parse(string[] paramList)
        {
            if (paramList.Length != 1)
            {
                return false;
            }
            // Invariant culture parses "60.5" alike on any locale; a failed parse sets fov to 0.
            return float.TryParse(paramList[0], NumberStyles.Float, CultureInfo.InvariantCulture, out fov);
        }

        public override string ToString()
        {
            return GetType().Name + "  " + fov;
        }
    }
}
