/*
 * The login state logs its entry, makes scene 1 current, hides the loading screen and reports
 * itself as GT_LOGIN.
 */
using UnityEngine;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.Load;
using Assets.Scripts.Game.Config;

namespace Assets.Scripts.Game.State
{
	public class LoginState : GameState
	{

        public override void Enter(GameStateType fromGameStateType, StateParam param)
        {
            Debug.Log("Enter Login");
            SceneManager.Instance.CurrentScene = 1;
            SceneManager.Instance.HideLoading();
        }

        public override GameStateType GetStateType()
        {
            return GameStateType.GT_LOGIN;
        }
	}
	
}
