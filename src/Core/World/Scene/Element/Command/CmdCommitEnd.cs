namespace Assets.Scripts.Core.World.Scene.Element.Command
{
    /// <summary>
    /// Marks the end of the animation. Takes no parameter.
    /// </summary>
    public class CmdCommitEnd : FrameCommand
    {
        public override bool Parse(string[] paramList)
        {
            // An empty parameter column splits into one empty entry.
            return paramList.Length == 0 || (paramList.Length == 1 && paramList[0].Trim().Length == 0);
        }

        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
