using Xunit;

namespace Game.Tests.Jobs
{
    [Collection("Jobs")]
    public class LoginTests
    {
        [Fact]
        public void BootShowsTheLoginSceneAndAnAccountLoginReachesHome()
        {
            using (GameRun run = new GameRun())
            {
                string login = run.WaitFor("Scene_Login");
                Assert.Contains("StartButton", login);

                string home = run.LoginAs("alice");

                Assert.Contains("Face_Home", home);
                Assert.Contains("10,000", home);
            }
        }
    }
}
