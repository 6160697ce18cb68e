using System.Globalization;

namespace Assets.Scripts.Core.World.Scene.Element.Command
{
    /// <summary>
    /// Plays a clip of the model: the clip name and an optional speed (1 by default).
    /// </summary>
    public class CmdPlayAnim : FrameCommand
    {
        public string anim;
        public float speed = 1f;

        public override bool Parse(string[] paramList)
        {
            if (paramList.Length != 1 && paramList.Length != 2)
            {
                return false;
            }
            anim = paramList[0];
            return paramList.Length == 1 || float.TryParse(paramList[1], NumberStyles.Float, CultureInfo.InvariantCulture, out speed);
        }

        public override string ToString()
        {
            return GetType().Name + "  " + anim + "," + speed;
        }
    }
}
