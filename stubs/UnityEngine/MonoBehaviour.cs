// Part of the stand-in for the Unity engine: MonoBehaviour, the base of the game's scripts.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A script component. Its Awake/OnEnable/Start/Update/LateUpdate/OnGUI/OnDisable/OnDestroy methods
    /// (any access level) are found by name and called by the engine loop; it runs coroutines.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awakened;
        internal bool started;
        internal bool enabledCalled;

        // ---- coroutines ----

        /// <summary>Starts a coroutine: its first step runs at once, the rest on later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (destroyed || gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            CoroutineRunner.Start(co);
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            CoroutineRunner.Stop(this, c => c.root == routine);
        }

        public void StopAllCoroutines()
        {
            CoroutineRunner.Stop(this, c => true);
        }
    }
}
