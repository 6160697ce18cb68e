/*
 * Holds notification name strings for view events, such as SCENE_ENTER_START.
 */
namespace Assets.Scripts.Core.World.View
{
    public class ViewNotifiType
    {
        /// <summary>
        /// 场景进场动画开始
        /// </summary>
        public const string SCENE_ENTER_START = "SCENE_ENTER_START";
    }
}
