/*
 * Entering only makes scene 3 current, and exiting defers to the base GameState exit.
 */
using UnityEngine;
using Assets.Scripts.Core.World;

namespace Assets.Scripts.Game.State
{
    public class LoadingState : GameState
    {
        public override void Enter(GameStateType fromGameStateType, StateParam param)
        {
            SceneManager.Instance.CurrentScene = 3;
        }

        public override void Exit()
        {
            base.Exit();
        }
    }
}
