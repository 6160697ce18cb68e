/*
 * One parsed frame event: a frame range, where equal begin and end frames mean an instant event,
 * and the command to run.
 */
using Assets.Scripts.Core.World.Scene.Element.Command;

namespace Assets.Scripts.Core.World.Scene.Element
{
    public class FrameEventData
    {
        public int BeginFrame
        {
            get;
            set;
        }
        public int EndFrame
        {
            get;
            set;
        }

        public FrameCommand Cmd
        {
            get;
            set;
        }
    }
}
