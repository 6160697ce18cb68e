// Part of the stand-in for the Unity engine: MonoBehaviour, the base of the game's scripts.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A script component. Its Awake/OnEnable/Start/Update/LateUpdate/OnGUI/OnDisable/OnDestroy methods
    /// (any access level) are found by name and called by the engine loop; it runs coroutines and timed calls.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awakened;
        internal bool started;
        internal bool enabledCalled;

        public bool useGUILayout { get; set; } = true;

        /// <summary>Writes a message to the log.</summary>
        public static void print(object message)
        {
            Debug.Log(message);
        }

        // ---- coroutines ----

        /// <summary>Starts a coroutine: its first step runs at once, the rest on later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartCoroutineNamed(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        /// <summary>Starts the coroutine returned by the named method of this script.</summary>
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Lifecycle.FindMethod(GetType(), methodName, value);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
            IEnumerator routine = m.Invoke(this, args) as IEnumerator;
            if (routine == null)
            {
                return null;
            }
            return StartCoroutineNamed(routine, methodName);
        }

        private Coroutine StartCoroutineNamed(IEnumerator routine, string methodName)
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
            Coroutine co = new Coroutine(this, routine, methodName);
            CoroutineRunner.Start(co);
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            CoroutineRunner.Stop(this, c => c.root == routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            CoroutineRunner.Stop(this, c => c == routine);
        }

        public void StopCoroutine(string methodName)
        {
            CoroutineRunner.Stop(this, c => c.methodName == methodName);
        }

        public void StopAllCoroutines()
        {
            CoroutineRunner.Stop(this, c => true);
        }

        // ---- timed calls ----

        /// <summary>Calls the named method after time seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            InvokeTimers.Add(this, methodName, time, -1f);
        }

        /// <summary>Calls the named method after time seconds, then every repeatRate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            InvokeTimers.Add(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            InvokeTimers.Cancel(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            InvokeTimers.Cancel(this, methodName);
        }

        public bool IsInvoking()
        {
            return InvokeTimers.IsInvoking(this, null);
        }

        public bool IsInvoking(string methodName)
        {
            return InvokeTimers.IsInvoking(this, methodName);
        }
    }
}
