/*
 * Extends ViewNavigator so that every assignment to CurrentView broadcasts SCENE_ENTER_START after
 * the base setter has run.
 */
using Assets.Scripts.Core.Manager;
namespace Assets.Scripts.Core.World.View
{
    /// <summary>
    /// 当前界面导航
    /// </summary>
    public class SceneNavigator : ViewNavigator
    {
        /// <summary>
        /// 当前界面ID
        /// </summary>
        public override int CurrentView
        {
            get
            {
                return base.CurrentView;
            }
            set
            {
                //此方法开启了CurrentView的设置，CurrentView设置触发导航加载新界面
                base.CurrentView = value;
                // Sent with a null payload, even when the value was -1 or unregistered.
                NotificationManager.Instance.Notify(ViewNotifiType.SCENE_ENTER_START, null);
            }
        }
    }
}
