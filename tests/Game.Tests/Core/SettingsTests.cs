/*
 * Checks that the shipped config files parse into the settings the game boots with. Also checks
 * that the Json reader maps JSON objects, arrays and numbers to .NET dictionaries, lists, longs
 * and doubles. Config text is loaded through Resources from the Configs folder, and a missing file
 * fails the test at once.
 */
using System.Collections.Generic;
using Assets.Scripts.Core.Utils.Text;
using Assets.Scripts.Game.Config.App;
using Assets.Scripts.Game.Config.Platform;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
    [Collection("Core")]
    public class SettingsTests
    {
        /// <summary>
        /// A shipped data file, read as boot reads it (Resources, beside the build).
        /// </summary>
        private static string ReadConfig(string name)
        {
            TextAsset text = Resources.Load("Configs/" + name) as TextAsset;
            Assert.NotNull(text);
            return text.text;
        }

        [Fact]
        public void AppConfigFileIsParsed()
        {
            AppSetting setting = new AppSetting();

            // ParseConfig returns true on success. The values checked after it, including the SDK
            // type held statically on PlatformConfig, are the ones the shipped file is expected to
            // give.
            Assert.True(setting.ParseConfig(ReadConfig("AppConfig")));

            Assert.Equal("1.0.0", setting.AppVersion);
            Assert.True(setting.IsFullResApp);
            Assert.False(setting.IsLoadRemoteConfig);
            Assert.Equal(PlatformConfig.SDKs.dev, PlatformConfig.SdkType);
        }

        [Fact]
        public void ServiceFileGivesTheLoopbackServerAndTheAppValues()
        {
            ServiceSetting service = new ServiceSetting();
            // GameServerSetting is built on the service settings before they are parsed. The test
            // expects its selectServer to be the one server that parsing then adds.
            GameServerSetting gameServer = new GameServerSetting(service);

            Assert.True(service.ParseConfig(ReadConfig("ios_service")));

            // The service file lists exactly one server, and it is on the loopback address.
            Server server = Assert.Single(service.Servers);
            Assert.StartsWith("http://127.0.0.1:", server.url);
            Assert.Same(server, gameServer.selectServer);
            Assert.Equal("1.0.0", service.RemoteVersion.AppVersion.appVersion);
            Assert.Equal(string.Empty, service.RemoteVersion.AppVersion.closeFuncIds);
        }

        [Fact]
        public void JsonObjectWithANestedListBecomesDictionaryAndList()
        {
            Dictionary<string, object> dict = (Dictionary<string, object>)Json.Deserialize(
                "{\"data\":{\"success\":true,\"items\":[1,2.5,\"x\",{\"id\":\"a\"}]}}");

            Dictionary<string, object> data = (Dictionary<string, object>)dict["data"];
            Assert.True((bool)data["success"]);
            List<object> items = Assert.IsType<List<object>>(data["items"]);
            // Whole numbers come back as long (1L) and fractional ones as double (2.5). Casts on
            // the parsed values must match these types.
            Assert.Equal(1L, items[0]);
            Assert.Equal(2.5, items[1]);
            Assert.Equal("x", items[2]);
            // Objects nested inside lists are again dictionaries from string to object.
            Assert.Equal("a", ((Dictionary<string, object>)items[3])["id"]);
        }
    }
}
