/*
 * Runs the home scene as a static state machine. Run calls Exit on the current state, then makes a
 * new state object for the requested type and records the previous type. It then calls Enter with
 * that previous type and the caller's parameters. Each subclass picks its layer changes from the
 * previous type, so one target can have several transitions.
 */
using Assets.Scripts.Core.Audio;

namespace Assets.Scripts.Game.Moudles.Home.HomeState
{
    class HomeState
    {
        public enum HomeStateType
        {
            NOTHING,
            HOME_WHEEL,
            HOME_BUILD,
            HOME_ATTACK,
            HOME_STEAL
        }

        /// <summary>
        /// These fields are static and shared by every caller. Reset returns to NOTHING and drops
        /// the state without calling its Exit.
        /// </summary>
        private static HomeStateType currentType;
        public static HomeStateType CurrentType
        {
            get { return currentType; }
        }

        private static HomeState currentState;

        public static void Reset()
        {
            currentType = HomeStateType.NOTHING;
            currentState = null;
        }

        public static void Run(HomeStateType nextType, params object[] parameters)
        {
            if (currentState != null)
            {
                currentState.Exit(nextType);
            }

            HomeState nextState = null;
            switch (nextType)
            {
                case HomeStateType.HOME_WHEEL:
                    // A new instance is made on every Run, so a state keeps no fields from one
                    // visit to the next.
                    nextState = new WheelState();
                    break;
                case HomeStateType.HOME_BUILD:
                    nextState = new BuildState();
                    break;
                case HomeStateType.HOME_ATTACK:
                    nextState = new AttackState();
                    break;
                case HomeStateType.HOME_STEAL:
                    nextState = new StealState();
                    break;
                case HomeStateType.NOTHING:
                    nextState = new NothingState();
                    break;
            }

            // A value with no case leaves currentState null, and then no Enter runs.
            currentState = nextState;

            var previousState = currentType;
            // currentType is updated before Enter, so code that runs during Enter already sees
            // CurrentType as the new type.
            currentType = nextType;

            if (currentState != null)
            {
                currentState.Enter(previousState, parameters);
            }
        }

        protected virtual void Enter(HomeStateType previousType, params object[] parameters)
        {
        }

        protected virtual void Exit(HomeStateType nextType)
        {
        }
    }
}
