using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Config.App;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Moudles.Login;
using Xunit;

namespace Game.Tests.Platform
{
    [Collection("Core")]
    public class DevPlatformTests
    {
        /// <summary>
        /// The development platform with its purchase answers recorded instead of shown.
        /// </summary>
        private class WatchedDevPlatform : DevPlatform
        {
            public readonly List<string> Answers = new List<string>();

            public override void Init()
            {
                base.Init();
                Register("OnPurchaseError", value => Answers.Add("unpaid: " + value));
                Register("OnPurchaseFinished", value => Answers.Add("paid: " + value));
            }
        }

        [Fact]
        public void PayAnswersUnpaidThroughTheFailedCallback()
        {
            Assert.False(DevPlatform.PayAnswersPaid);
            WatchedDevPlatform platform = new WatchedDevPlatform();
            platform.Init();

            platform.Pay("coin_pack_1", "order-7");

            string answer = Assert.Single(platform.Answers);
            Assert.StartsWith("unpaid: ", answer);
            Assert.Contains("order-7", answer);
        }

        [Fact]
        public void AccountLoginUrlIsBuiltFromTheSelectedServerAndTheTypedAccount()
        {
            Server server = new Server();
            server.serverName = "test";
            server.url = "http://127.0.0.1:5123";
            AppManager.Instance.GameServerSetting.selectServer = server;
            LoginController.Instance.m_NormalUserName = "alice 7";
            try
            {
                string url = new DevPlatform().GetLoginUrl(LoginMothod.Account);

                Assert.StartsWith("http://127.0.0.1:5123/quickLogin?", url);
                Assert.Contains("deviceudid=alice%207", url);
            }
            finally
            {
                AppManager.Instance.GameServerSetting.selectServer = null;
                LoginController.Instance.m_NormalUserName = string.Empty;
            }
        }
    }
}
