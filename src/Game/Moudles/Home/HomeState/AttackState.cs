/*
 * Switches the home scene to the attack screen when HomeState.Run enters this state. Coming from
 * the wheel, it hides the island, activity and float layers and plays the wheel exit animation
 * with the stage locked. It shows the attack layer and the attack face UI at the same time. Coming
 * from NOTHING, it toggles the same layers with no animation, and any other previous state changes
 * nothing.
 */
using UnityEngine;
using Assets.Scripts.Core.Audio;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Manager;

namespace Assets.Scripts.Game.Moudles.Home.HomeState
{
    class AttackState : HomeState
    {
        private SceneHome sceneHome;

        protected override void Enter(HomeStateType previousType, params object[] parameters)
        {
            base.Enter(previousType);

            sceneHome = SceneManager.Instance.GetScene(SceneManager.SceneType.Home) as SceneHome;

            if (previousType == HomeStateType.HOME_WHEEL)
            {
                sceneHome.sceneMyIsLand.Hide();
                sceneHome.sceneActivity.Hide();
                sceneHome.sceneFloat.Hide();
                // The stage lock and isSwitchAnimation stay set until Wheel_ToBuild ends. Its
                // callback releases both and only then hides the turntable.
                GuideManager.Singleton.OpenStageLock(true);
                sceneHome.isSwitchAnimation = true;
                MoveManager.Singleton.PlayAnimation(sceneHome.sceneTurnTable.ViewRoot, "Wheel_ToBuild", false, () =>
                {
                    sceneHome.sceneTurnTable.Hide();
                    GuideManager.Singleton.OpenStageLock(false);
                    sceneHome.isSwitchAnimation = false;
                });

                sceneHome.sceneBgs.SwitchEffect(true);

                // The attack layer is shown and its Attack_Show clip starts at once, while the
                // wheel exit animation is still playing.
                sceneHome.sceneAttack.Show();
                MoveManager.Singleton.PlayAnimation(sceneHome.sceneAttack.ViewRoot, "Attack_Show");

                FaceUIManager.Instance.Hide(FaceUIManager.FaceUIType.FaceUI_HOME);
                FaceUIManager.Instance.Show(FaceUIManager.FaceUIType.FaceUI_ATTACK);


            }
            else if (previousType == HomeStateType.NOTHING)
            {
                // With no previous home screen there is nothing to animate out, so the layers are
                // switched directly, including hiding the turntable.
                sceneHome.sceneMyIsLand.Hide();
                sceneHome.sceneTurnTable.Hide();
                sceneHome.sceneActivity.Hide();
                sceneHome.sceneFloat.Hide();
                sceneHome.sceneAttack.Show();
                FaceUIManager.Instance.Hide(FaceUIManager.FaceUIType.FaceUI_HOME);
                FaceUIManager.Instance.Show(FaceUIManager.FaceUIType.FaceUI_ATTACK);
            }
            else
            {
                return;
            }
        }

        protected override void Exit(HomeStateType nextType)
        {
            base.Exit(nextType);
        }
    }
}
