/*
 * Switches the home scene to the steal screen when HomeState.Run enters this state. Coming from
 * the wheel, it hides the island layers and plays Wheel_ToSteal with the stage locked. After half
 * a second it shows the steal layer and its face UI. Coming from NOTHING, it switches the layers
 * and face UI with no animation, and any other previous state changes nothing.
 */
using UnityEngine;
using Assets.Scripts.Core.Audio;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Manager;

namespace Assets.Scripts.Game.Moudles.Home.HomeState
{
    class StealState : HomeState
    {
        private SceneHome sceneHome;

        protected override void Enter(HomeStateType previousType, params object[] parameters)
        {
            base.Enter(previousType);

            sceneHome = SceneManager.Instance.GetScene(SceneManager.SceneType.Home) as SceneHome;

            if (previousType == HomeStateType.HOME_WHEEL)
            {
                // The lock and isSwitchAnimation are released only in the Wheel_ToSteal callback.
                GuideManager.Singleton.OpenStageLock(true);
                sceneHome.sceneMyIsLand.Hide();
                sceneHome.sceneActivity.Hide();
                sceneHome.sceneFloat.Hide();
                sceneHome.isSwitchAnimation = true;
                MoveManager.Singleton.PlayAnimation(sceneHome.sceneTurnTable.ViewRoot, "Wheel_ToSteal", false, () =>
                {
                    sceneHome.sceneTurnTable.Hide();
                    GuideManager.Singleton.OpenStageLock(false);
                    sceneHome.isSwitchAnimation = false;
                });
                // All face UI is hidden now, and the steal face appears only with the delayed
                // steal layer.
                FaceUIManager.Instance.HideAllView();

                GameUtils.DelayExcute(0.5f, () =>
                {
                    // IsActive is set before Show only on this path; the NOTHING path calls Show
                    // alone.
                    sceneHome.sceneSteal.IsActive = true;
                    sceneHome.sceneSteal.Show();
                    MoveManager.Singleton.PlayAnimation(sceneHome.sceneSteal.ViewRoot, "Steal_Show");
                    FaceUIManager.Instance.Show(FaceUIManager.FaceUIType.FaceUI_STEAL);
                });
                sceneHome.sceneBgs.SwitchEffect(false);
            }
            else if (previousType == HomeStateType.NOTHING)
            {
                sceneHome.sceneMyIsLand.Hide();
                sceneHome.sceneTurnTable.Hide();
                sceneHome.sceneActivity.Hide();
                sceneHome.sceneFloat.Hide();
                sceneHome.sceneSteal.Show();
                FaceUIManager.Instance.HideAllView();
                FaceUIManager.Instance.Show(FaceUIManager.FaceUIType.FaceUI_STEAL);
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
