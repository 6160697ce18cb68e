/*
 * Base for frame commands; Parse fills a command from its split parameters and returns false to
 * reject them.
 */
namespace Assets.Scripts.Core.World.Scene.Element.Command
{
    public abstract class FrameCommand
    {
        public static T Create<T>() where T : FrameCommand, new()
        {
            return new T();
        }
        
        public abstract bool Parse(string[] paramList);

    }
}
