/*
 * Registers one new instance each of the boot, login, home and loading states with the
 * StateMachine singleton; StateMachine.Init must have run first.
 */
using UnityEngine;

namespace Assets.Scripts.Game.State
{
    public class StateMachineFactory
    {
        /**
         * 创建状态机一些状态信息
         */
        public static void Create()
        {
            StateMachine.Instance.Register(GameStateType.GT_BOOT, new BootState());
            StateMachine.Instance.Register(GameStateType.GT_LOGIN, new LoginState());
            StateMachine.Instance.Register(GameStateType.GT_HOME, new HomeState());
            StateMachine.Instance.Register(GameStateType.GT_LOADING, new LoadingState());
        }
    }
}
