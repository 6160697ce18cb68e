// Part of the stand-in for the Unity engine: coroutines and what they may wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of what a coroutine can yield to wait.</summary>
    public class YieldInstruction
    {
    }

    /// <summary>Waits the given seconds of game time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>Waits until the end of the current frame.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>A wait that lasts while keepWaiting is true, checked each frame.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }

    /// <summary>A background operation a coroutine can wait on.</summary>
    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// isDone turns true only when stub code calls Complete; in Unity the engine sets it when
        /// the background work finishes.
        /// </summary>
        internal bool done;

        public bool isDone
        {
            get { return done; }
        }

        internal void Complete()
        {
            done = true;
        }
    }

    /// <summary>A running coroutine; yield it from another coroutine to wait for its end.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool finished;
        internal int resumeFrame;
        internal float resumeTime;
        internal bool endOfFrame;
        internal object waitingOn;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            stack.Push(routine);
        }

        /// <summary>True when the coroutine may take its next step.</summary>
        internal bool Ready()
        {
            if (Time.frameCount < resumeFrame || Time.time < resumeTime)
            {
                return false;
            }
            if (waitingOn == null)
            {
                return true;
            }
            Coroutine other = waitingOn as Coroutine;
            if (other != null)
            {
                return other.finished;
            }
            AsyncOperation op = waitingOn as AsyncOperation;
            if (op != null)
            {
                return op.isDone;
            }
            CustomYieldInstruction custom = waitingOn as CustomYieldInstruction;
            if (custom != null)
            {
                return !custom.keepWaiting;
            }
            return true;
        }

        /// <summary>Runs the coroutine until it yields something to wait on, or ends.</summary>
        internal void Step()
        {
            waitingOn = null;
            endOfFrame = false;
            resumeTime = 0f;
            while (!finished)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    EngineLoop.ReportException(e);
                    finished = true;
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        finished = true;
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                if (current == null)
                {
                    resumeFrame = Time.frameCount + 1;
                    return;
                }
                WaitForSeconds wfs = current as WaitForSeconds;
                if (wfs != null)
                {
                    resumeFrame = Time.frameCount + 1;
                    resumeTime = Time.time + wfs.seconds;
                    return;
                }
                if (current is WaitForEndOfFrame)
                {
                    endOfFrame = true;
                    return;
                }
                Coroutine other = current as Coroutine;
                if (other != null)
                {
                    if (other.finished)
                    {
                        continue;
                    }
                    waitingOn = other;
                    resumeFrame = Time.frameCount;
                    return;
                }
                if (current is AsyncOperation || current is CustomYieldInstruction)
                {
                    waitingOn = current;
                    resumeFrame = Time.frameCount;
                    if (Ready())
                    {
                        continue;
                    }
                    return;
                }
                IEnumerator nested = current as IEnumerator;
                if (nested != null)
                {
                    stack.Push(nested);
                    continue;
                }
                resumeFrame = Time.frameCount + 1;
                return;
            }
        }
    }

    /// <summary>Keeps the running coroutines and steps them in the frame.</summary>
    internal static class CoroutineRunner
    {
        private static readonly List<Coroutine> running = new List<Coroutine>();

        internal static void Start(Coroutine co)
        {
            running.Add(co);
            co.Step();
            if (co.finished)
            {
                running.Remove(co);
            }
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine co in running.ToArray())
            {
                if (co.owner == (object)owner && match(co))
                {
                    co.finished = true;
                    running.Remove(co);
                }
            }
        }

        /// <summary>Steps every coroutine that is ready (endOfFrame: only those waiting for the frame's end).</summary>
        internal static void Run(bool endOfFrame)
        {
            foreach (Coroutine co in running.ToArray())
            {
                if (co.finished)
                {
                    running.Remove(co);
                    continue;
                }
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    co.finished = true;
                    running.Remove(co);
                    continue;
                }
                if (co.endOfFrame != endOfFrame || !co.Ready())
                {
                    continue;
                }
                co.Step();
                if (co.finished)
                {
                    running.Remove(co);
                }
            }
        }

        internal static int Count
        {
            get { return running.Count; }
        }

        internal static void Clear()
        {
            foreach (Coroutine co in running)
            {
                co.finished = true;
            }
            running.Clear();
        }
    }
}
