/*
 * Abstract base for game states, with empty virtual hooks for entering, exiting, update and
 * resource preloading. GetStateType returns GT_NOTHING unless a state overrides it.
 */
using System;

namespace Assets.Scripts.Game.State {
    public abstract class GameState {
        protected GameState() {
        }

        public virtual void Enter(GameStateType fromGameStateType, StateParam param) {
        }

        public virtual void Exit() {
        }

        public virtual void Update() {
        }

        public virtual void PreloadSomeResource(Action<bool> onFinishCallback, Action<float> onProgressCallback) {
        }

        public virtual GameStateType GetStateType() {
            return GameStateType.GT_NOTHING;
        }
    }
}
