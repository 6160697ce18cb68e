using System;
using System.Collections.Generic;
using System.Threading;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Utils;

namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// Keyed publish/subscribe. A notification raised on the main thread reaches the subscribers at
    /// once; one raised on another thread (the network threads) is queued and delivered on the
    /// main thread by the next Update.
    /// </summary>
    public class NotificationManager : BaseManager
    {
        public delegate void MsgCallback(MessageObject eb);

        private readonly Dictionary<string, List<MsgCallback>> subscribers = new Dictionary<string, List<MsgCallback>>();
        private readonly Queue<MessageObject> pending = new Queue<MessageObject>();
        private int mainThreadId;

        public NotificationManager()
        {
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        public static NotificationManager Instance
        {
            get { return SingletonProvider<NotificationManager>.Instance; }
        }

        /// <summary>
        /// Takes the calling thread as the main thread.
        /// </summary>
        public override void Init()
        {
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// Adds the callback under the key; the same callback is kept only once per key.
        /// </summary>
        public void Subscribe(string msgName, MsgCallback callback)
        {
            if (msgName == null || callback == null)
            {
                return;
            }
            List<MsgCallback> list;
            if (!subscribers.TryGetValue(msgName, out list))
            {
                list = new List<MsgCallback>();
                subscribers.Add(msgName, list);
            }
            if (!list.Contains(callback))
            {
                list.Add(callback);
            }
        }

        /// <summary>
        /// Removes the callback from the key; it receives nothing more under it.
        /// </summary>
        public void UnSubscribe(string msgName, MsgCallback callback)
        {
            if (msgName == null || callback == null)
            {
                return;
            }
            List<MsgCallback> list;
            if (subscribers.TryGetValue(msgName, out list))
            {
                list.Remove(callback);
                if (list.Count == 0)
                {
                    subscribers.Remove(msgName);
                }
            }
        }

        /// <summary>
        /// Raises the key with the given values (see MessageObject.MsgValue for their shape).
        /// </summary>
        public void Notify(string msgName, params object[] values)
        {
            object value = null;
            if (values != null && values.Length == 1)
            {
                value = values[0];
            }
            else if (values != null && values.Length > 1)
            {
                value = values;
            }
            MessageObject message = new MessageObject(msgName, value);

            if (Thread.CurrentThread.ManagedThreadId != mainThreadId)
            {
                lock (pending)
                {
                    pending.Enqueue(message);
                }
                return;
            }
            Dispatch(message);
        }

        /// <summary>
        /// Delivers, in order, the notifications queued by other threads.
        /// </summary>
        public override void Update()
        {
            while (true)
            {
                MessageObject message;
                lock (pending)
                {
                    if (pending.Count == 0)
                    {
                        return;
                    }
                    message = pending.Dequeue();
                }
                Dispatch(message);
            }
        }

        /// <summary>
        /// Drops every subscription and every queued notification.
        /// </summary>
        public override void Reset()
        {
            subscribers.Clear();
            lock (pending)
            {
                pending.Clear();
            }
        }

        public override void Destroy()
        {
            Reset();
        }

        private void Dispatch(MessageObject message)
        {
            List<MsgCallback> list;
            if (message.MsgName == null || !subscribers.TryGetValue(message.MsgName, out list))
            {
                return;
            }
            // A copy, so callbacks may subscribe or unsubscribe while this runs; one removed by an
            // earlier callback of this round is skipped.
            MsgCallback[] callbacks = list.ToArray();
            foreach (MsgCallback callback in callbacks)
            {
                if (!list.Contains(callback))
                {
                    continue;
                }
                try
                {
                    callback(message);
                }
                catch (Exception e)
                {
                    GameLogger.LogError("Notify " + message.MsgName + ": " + e);
                }
            }
        }
    }
}
