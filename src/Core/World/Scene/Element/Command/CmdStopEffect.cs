/*
 * Frame command that takes exactly one parameter as its tag; a list of any other length is
 * rejected and tag stays null.
 */
namespace Assets.Scripts.Core.World.Scene.Element.Command
{
    public class CmdStopEffect : FrameCommand
    {
        public string tag;
        
        public override bool Parse(string[] paramList)
        {
            if (paramList.Length != 1)
            {
                return false;
            }
            
            tag = paramList[0];
            return true;
        }

        public override string ToString()
        {
            return GetType().Name + "  " + this.tag;
        }
    }
}
