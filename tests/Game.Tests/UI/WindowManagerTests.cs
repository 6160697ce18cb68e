/*
 * Tests how WindowManager handles windows by number, with ProbeWindow recording which life-cycle
 * hooks run and in what order. The constructor runs before every test and reinitialises the layers
 * and resets the manager, so no registration or open window carries over from one test to the
 * next. The tests cover an enum member and its number reaching one window, a second show of an
 * already open window, and the hook order on close.
 */
using System.Collections.Generic;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Xunit;

namespace Game.Tests.UI
{
    /// <summary>
    /// A window that records its life-cycle hooks.
    /// </summary>
    public class ProbeWindow : UIWindow
    {
        public readonly List<string> Calls = new List<string>();

        protected override void OnInitComponents() { Calls.Add("Init"); }
        protected override void OnShow() { Calls.Add("Show"); }
        protected override void OnAttachEvent() { Calls.Add("Attach"); }
        protected override void OnHide() { Calls.Add("Hide"); }
        protected override void OnDetachEvent() { Calls.Add("Detach"); }
    }

    [Collection("UI")]
    public class WindowManagerTests
    {
        public WindowManagerTests()
        {
            LayerManager.Instance.Init();
            WindowManager.Instance.Reset();
        }

        [Fact]
        public void NumberAndEnumMemberReachTheSameWindow()
        {
            WindowManager.RegistWindow((int)WindowEnum.WindowExchange, typeof(ProbeWindow), "Setting/WindowExchange");

            WindowManager.ShowWindow((int)WindowEnum.WindowExchange);
            // This assertion passes only while WindowEnum.WindowExchange casts to 1504.
            Assert.True(WindowManager.IsOpen(1504));

            // The settings window toggles the exchange window by its number: that closes it.
            WindowManager.ToggleView(1504);
            Assert.False(WindowManager.IsOpen((int)WindowEnum.WindowExchange));
        }

        [Fact]
        public void SecondShowOfAnOpenWindowOnlyPassesTheNewData()
        {
            WindowManager.RegistWindow(1202, typeof(ProbeWindow), "Friend/Window_ConnectFacebook");

            WindowManager.ShowWindow(1202, "first");
            ProbeWindow window = (ProbeWindow)WindowManager.Instance.GetView(1202);
            // This reaches the window registered above only if WindowEnum.WindowMultipleLoves is
            // 1202.
            WindowManager.ShowWindow((int)WindowEnum.WindowMultipleLoves, "second");

            Assert.Same(window, WindowManager.Instance.GetView((int)WindowEnum.WindowMultipleLoves));
            // The second show ran no hook again: the calls are still those from the first opening.
            Assert.Equal(new[] { "Init", "Show", "Attach" }, window.Calls);
            Assert.Equal("second", window.Data);
            // A single child under the window layer shows that no second view root was built.
            Assert.Equal(1, LayerManager.Instance.GetLayerContainer(GameLayerType.WindowLayer).childCount);
        }

        [Fact]
        public void ClosingRunsOnHideThenOnDetachEvent()
        {
            WindowManager.RegistWindow(1501, typeof(ProbeWindow), "Setting/WindowSetting");
            WindowManager.ShowWindow(1501);
            ProbeWindow window = (ProbeWindow)WindowManager.Instance.GetView(1501);

            WindowManager.HideWindow(1501);

            Assert.Equal(new[] { "Init", "Show", "Attach", "Hide", "Detach" }, window.Calls);
            Assert.False(WindowManager.IsOpen(1501));
            // Closing deactivates the view root, while the window object stays reachable through
            // the test's reference.
            Assert.False(window.ViewRoot.activeSelf);
        }
    }
}
