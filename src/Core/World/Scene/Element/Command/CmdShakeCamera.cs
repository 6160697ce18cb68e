/*
 * Frame command that takes exactly one parameter as its mode string, and keeps "stop" when Parse
 * is not called or rejects the list.
 */
namespace Assets.Scripts.Core.World.Scene.Element.Command
{
    public class CmdShakeCamera : FrameCommand
    {
        public string mode = "stop";
        
        public override bool Parse(string[] paramList)
        {
            if (paramList.Length != 1)
            {
                return false;
            }
            
            mode = paramList[0];
            return true;
        }

        public override string ToString()
        {
            return GetType().Name + "  " + this.mode;
        }
    }
}
