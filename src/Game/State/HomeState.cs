/*
 * Sets up the home screen on entry. It shows face UI 1, makes scene 2 current, clears resources,
 * restores the normal time scale and hides the loading screen. It then fills LoginController's
 * role data from the player model.
 */
using UnityEngine;

using Assets.Scripts.Game.Moudles.Login;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Core.World;

namespace Assets.Scripts.Game.State
{
    public class HomeState : GameState
    {
        public override void Enter(GameStateType fromGameStateType, StateParam param)
        {
            Assets.Scripts.Core.World.FaceUIManager.Instance.Show(1);
            SceneManager.Instance.CurrentScene = 2;

            GameUtils.ClearResource();
            // Resets any slowed or paused time scale left by the previous state.
            Time.timeScale = 1.0f;
            SceneManager.Instance.HideLoading();

            // The name and star count are copied only when wasConnectedFB is true; otherwise
            // LoginController keeps its earlier values.
            if (PlayerModelLocator.Instance.wasConnectedFB == true)
            {
                LoginController.Instance.RoleName = PlayerModelLocator.Instance.charName;
                LoginController.Instance.RoleLevel = PlayerModelLocator.Instance.starNum;
            }
        }

        public override GameStateType GetStateType()
        {
            return GameStateType.GT_HOME;
		}

        public override void Exit()
        {
            base.Exit();
        }
    }
}
