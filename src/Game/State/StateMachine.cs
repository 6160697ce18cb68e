/*
 * Holds one GameState per GameStateType and tracks the active one. Register and UnRegister fill a
 * dictionary, SetActiveState exits the current state and enters the new one, and Update forwards
 * each tick to the active state. Init must run before Register, UnRegister, GetState,
 * SetActiveState or StateCount, because those use the dictionary without a null check.
 */
using System.Collections.Generic;
using Assets.Scripts.Core.Base;

namespace Assets.Scripts.Game.State
{
    public class StateMachine
    {
        private GameState mActiveState;
        private Dictionary<GameStateType, GameState> mStateDic;

        public static StateMachine Instance
        {
            get { return SingletonProvider<StateMachine>.Instance; }
        }

        public void Init()
        {
            if ( mStateDic == null )
            {
                mStateDic = new Dictionary<GameStateType, GameState>();
            }
        }

        public void Register(GameStateType type, GameState st)
        {
            // Null states and types at or below GT_NOTHING are ignored; registering a type again
            // replaces its earlier state instead of throwing on Add.
            if ( st == null || type <= GameStateType.GT_NOTHING )
                return;
            UnRegister(type);
            mStateDic.Add(type, st);
        }

        public void UnRegister(GameStateType type)
        {
            if ( type <= GameStateType.GT_NOTHING )
                return;
            if ( mStateDic.ContainsKey(type) )
            {
                mStateDic.Remove(type);
            }
        }

        public GameState GetState(GameStateType type)
        {
            if ( !mStateDic.ContainsKey(type) )
                return null;
            return mStateDic[type];
        }

        public void SetActiveState(GameStateType type, GameStateType fromGameStateType, StateParam param)
        {
            // With an unregistered target, the current state stays active and is not exited.
            if ( !mStateDic.ContainsKey(type) )
                return;
            if ( mActiveState != null )
            {
                mActiveState.Exit();
            }
            mActiveState = mStateDic[type];
            if ( mActiveState != null )
            {
                mActiveState.Enter(fromGameStateType, param);
            }
        }

        public void Update()
        {
            if ( mActiveState != null )
            {
                mActiveState.Update();
            }
        }

        public void Destroy()
        {
            if ( mStateDic != null )
            {
                mStateDic.Clear();
            }
            // The active state is dropped without its Exit being called.
            mActiveState = null;
        }
        public int StateCount
        {
            get { return mStateDic.Count;}
        }

        public GameState ActiveState
        {
            get { return mActiveState; }
        }
    }
}
