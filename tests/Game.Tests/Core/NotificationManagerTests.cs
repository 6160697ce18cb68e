/*
 * Checks the message hub. Callbacks subscribed to a name receive each Notify in the order they
 * were subscribed. Several values sent together arrive packed in one object array. A Notify raised
 * off the main thread is queued and only delivered when Update runs on the main thread. The hub is
 * a process-wide singleton, so the constructor resets it and initialises it again before every
 * test.
 */
using System.Collections.Generic;
using System.Threading;
using Assets.Scripts.Core.Manager;
using Xunit;

namespace Game.Tests.Core
{
    [Collection("Core")]
    public class NotificationManagerTests
    {
        public NotificationManagerTests()
        {
            NotificationManager.Instance.Reset();
            NotificationManager.Instance.Init();
        }

        [Fact]
        public void EverySubscriberGetsTheValueAndNoneAfterUnsubscribe()
        {
            List<string> got = new List<string>();
            NotificationManager.MsgCallback first = eb => got.Add("first:" + eb.MsgName + ":" + eb.MsgValue);
            NotificationManager.MsgCallback second = eb => got.Add("second:" + eb.MsgValue);
            NotificationManager.Instance.Subscribe("SCTest", first);
            NotificationManager.Instance.Subscribe("SCTest", second);

            NotificationManager.Instance.Notify("SCTest", 7);
            // Both callbacks run, in the order they were subscribed. The first also sees the
            // message name along with the value.
            Assert.Equal(new[] { "first:SCTest:7", "second:7" }, got);

            NotificationManager.Instance.UnSubscribe("SCTest", first);
            // Only the second callback is still subscribed, so the value 8 is recorded once.
            NotificationManager.Instance.Notify("SCTest", 8);
            Assert.Equal(new[] { "first:SCTest:7", "second:7", "second:8" }, got);
        }

        [Fact]
        public void SeveralValuesArriveAsAnArray()
        {
            object value = null;
            NotificationManager.Instance.Subscribe("PlayEnergyAndGoldEffect", eb => value = eb.MsgValue);

            // Two values follow the name. The subscriber receives them as one object[] holding 5
            // and 300, not just the first value.
            NotificationManager.Instance.Notify("PlayEnergyAndGoldEffect", 5, 300);

            object[] array = Assert.IsType<object[]>(value);
            Assert.Equal(5, (int)array[0]);
            Assert.Equal(300, (int)array[1]);
        }

        [Fact]
        public void NotifyFromAnotherThreadArrivesOnTheNextUpdateOnTheMainThread()
        {
            int mainThread = Thread.CurrentThread.ManagedThreadId;
            int deliveredOn = -1;
            object value = null;
            NotificationManager.Instance.Subscribe("_SC_LOGIN_RESULT", eb =>
            {
                deliveredOn = Thread.CurrentThread.ManagedThreadId;
                value = eb.MsgValue;
            });

            // Notify runs on a separate thread. Join makes sure it has returned before the check
            // below.
            Thread network = new Thread(() => NotificationManager.Instance.Notify("_SC_LOGIN_RESULT", new object[] { "{}" }));
            network.Start();
            network.Join();
            // The callback has not run yet, because a Notify from another thread is queued rather
            // than delivered.
            Assert.Null(value);

            // Update on the test's thread delivers the queued message there. The one-element array
            // { "{}" } arrives as its single element, "{}".
            NotificationManager.Instance.Update();
            Assert.Equal("{}", value);
            Assert.Equal(mainThread, deliveredOn);
        }
    }
}
