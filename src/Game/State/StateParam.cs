/*
 * Empty parameter types handed to GameState.Enter: one base class and one subclass per state.
 */
namespace Assets.Scripts.Game.State
{
    public class StateParam
    {
    }

    public class BootStateParam : StateParam
    {
    }

    public class LoginStateParam : StateParam
    {
    }

    public class HomeStateParam : StateParam
    {
    }

    public class LoadingStateParam : StateParam
    {
    }
}
