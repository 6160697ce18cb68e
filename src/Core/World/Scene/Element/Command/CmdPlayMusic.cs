/*
 * Takes the sound name from a single parameter and prints it back as text.
 */
namespace Assets.Scripts.Core.World.Scene.Element.Command
{
    /// <summary>
    /// Plays a sound by name.
    /// </summary>
    public class CmdPlayMusic : FrameCommand
    {
        public string name;

        public override bool Parse(string[] paramList)
        {
            if (paramList.Length != 1)
            {
                return false;
            }
            // The name is kept as given, without trimming or checking.
            name = paramList[0];
            return true;
        }

        public override string ToString()
        {
            return GetType().Name + "  " + name;
        }
    }
}
