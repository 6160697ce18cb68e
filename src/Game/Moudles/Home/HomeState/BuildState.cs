/*
 * Switches the home scene to island building when HomeState.Run enters this state. Coming from
 * NOTHING, it hides the other layers and places the island at its local origin with unit scale in
 * build mode. Coming from the wheel, it plays a sound and the wheel and island transition
 * animations with the stage locked. In that case build mode, hiding the turntable, releasing the
 * lock and the guide check all wait for Build_Show to end. Any other previous state changes
 * nothing.
 */
using Assets.Scripts.Core.World;
using UnityEngine;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Core.Audio;

namespace Assets.Scripts.Game.Moudles.Home.HomeState
{
    class BuildState : HomeState
    {
        private SceneHome sceneHome;
        private FaceHome faceHome;

        protected override void Enter(HomeStateType previousType, params object[] parameters)
        {
            base.Enter(previousType);

            sceneHome = SceneManager.Instance.GetScene(SceneManager.SceneType.Home) as SceneHome;
            faceHome = FaceUIManager.Instance.GetUIElement(FaceUIManager.FaceUIType.FaceUI_HOME) as FaceHome;

            if (previousType == HomeStateType.NOTHING)
            {
                sceneHome.sceneAttack.Hide();
                sceneHome.sceneSteal.Hide();
                sceneHome.sceneTurnTable.Hide();
                sceneHome.sceneActivity.Show();
                sceneHome.sceneFloat.Hide();

                sceneHome.sceneMyIsLand.Show();
                // Position and scale are set directly here because this path plays no Build_Show
                // animation.
                sceneHome.sceneMyIsLand.LocalPostion = Vector3.zero;
                sceneHome.sceneMyIsLand.ViewRoot.transform.localScale = Vector3.one;
                sceneHome.sceneMyIsLand.SetBuild(true);
            }
            else if (previousType == HomeStateType.HOME_WHEEL)
            {
                sceneHome.sceneFloat.Hide();

                AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.turntable_02);
                MoveManager.Singleton.PlayAnimation(sceneHome.sceneTurnTable.ViewRoot, "Wheel_ToBuild");

                sceneHome.sceneBgs.SwitchEffect(true);

                sceneHome.sceneMyIsLand.Show();

                // The lock and isSwitchAnimation are held until the Build_Show callback below.
                GuideManager.Singleton.OpenStageLock(true);
                sceneHome.isSwitchAnimation = true;

                GuideManager.Singleton.UpdateBuildRemind();
                MoveManager.Singleton.PlayAnimation(sceneHome.sceneMyIsLand.ViewRoot, "Build_Show", false, () =>
                {
                    sceneHome.sceneMyIsLand.SetBuild(true);
                    sceneHome.sceneTurnTable.Hide();
                    GuideManager.Singleton.OpenStageLock(false);
                    sceneHome.isSwitchAnimation = false;

                    // An optional first parameter equal to 1 opens the building window once the
                    // transition ends. The parameter must be a boxed int for this cast.
                    if(parameters != null && parameters.Length > 0 && ((int)parameters[0]) == 1)
                    {
                        WindowManager.ToggleView((int)WindowEnum.WindowBuilding);
                    }
                    // The guide check runs last, after the lock has been released.
                    GuideManager.Singleton.CheckPlayOrBuildGuide();
                });

            }
        }

        protected override void Exit(HomeStateType nextType)
        {
            base.Exit(nextType);
        }
    }
}
