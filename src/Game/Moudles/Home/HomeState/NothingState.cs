/*
 * Leaves the home screen: entering this state hides the whole Home scene through SceneManager,
 * whatever the previous state was.
 */
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Manager;

namespace Assets.Scripts.Game.Moudles.Home.HomeState
{
    class NothingState : HomeState
    {
        private SceneHome sceneHome;
        private FaceHome faceHome;

        protected override void Enter(HomeStateType previousType, params object[] parameters)
        {
            base.Enter(previousType);

            SceneManager.Instance.HideScene(SceneManager.SceneType.Home);
        }

        protected override void Exit(HomeStateType nextType)
        {
            base.Exit(nextType);
        }
    }
}
