/*
 * Checks the shared configuration and the CMCF manager against the settings shipped with the
 * tests. It covers the values read at startup, the fallback to a default when a key is missing or
 * a number does not fit its type, and the change event raised when a setting is written. Both test
 * classes join the one CMCF collection, so xUnit runs them one after another and they never race
 * on the singletons.
 */
using System.IO;
using System.Threading;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm.connectionProviders;
using Xunit;

namespace FenteTix.Tests.Part006
{
    /// <summary>Config and CMCFManager are singletons: their tests run one after the other.</summary>
    [CollectionDefinition("CMCF")]
    public class CmcfCollection { }

    [Collection("CMCF")]
    public class ConfigTests
    {
        [Fact]
        public void ReadsTheShippedSettings()
        {
            Config config = Config.GetInstance();
            Assert.Equal("127.0.0.1", config.ServerIp);
            Assert.Equal("127.0.0.1", config.WebServicesServerIp);
            Assert.Equal("local", Config.GetCurrentCoreSystemConfigModeName());
            Assert.Equal(25u, config.MaxConcurrentWorkItemCount);
            Assert.Equal(15000u, config.JabberCheckInterval);
            Assert.Equal("", Config.MissingConfigFilesList);
        }

        [Fact]
        public void MissingKeyFallsBackToItsDefault()
        {
            string file = Path.Combine(Config.ConfigFilesLocation, Config.CORE_SYSTEM_CONFIG);
            // A key absent from the local profile reads as null instead of throwing, and
            // ParseToUInt32 then hands back the default it is given, here 42.
            string value = Config.ReadConfigProfile("local", "mode", "coreSystemConfig", "noSuchKey", file);
            Assert.Null(value);
            Assert.Equal(42u, Config.ParseToUInt32("noSuchKey", value, 42, file));
        }

        [Fact]
        public void ANumberOutOfRangeFallsBackToItsDefault()
        {
            string file = Path.Combine(Config.ConfigFilesLocation, Config.CORE_SYSTEM_CONFIG);
            // -1 has no UInt32 form, so the default 100 comes back; 4294967296 is 2^32, past
            // Int32.MaxValue, so the next line likewise gets its default 20480.
            Assert.Equal(100u, Config.ParseToUInt32("maxQueueCount", "-1", 100, file));
            Assert.Equal(20480, Config.ParseToInt32("fileChunkSize", "4294967296", 20480, file));
        }

        [Fact]
        public void WritingASettingRaisesSettingChanged()
        {
            // A random folder keeps the written file apart from the shipped config and from other
            // runs.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "userConfig.xml");
            SettingChangeEventArgs got = null;
            Config.SettingChangeEventHandler handler = (s, e) => got = e;
            Config.SettingChanged += handler;
            try
            {
                Config.WriteConfigInfo("gui", "colorScheme", "Night", file);
            }
            finally
            {
                // SettingChanged is static, so the handler is removed even when the write throws;
                // otherwise later writes from other tests would keep reaching this closure.
                Config.SettingChanged -= handler;
            }
            // CheckEvent matches the event to the section and key just written, and the value is
            // then read back from the same file.
            Assert.True(Config.CheckEvent(got, "gui", "colorScheme"));
            Assert.Equal("Night", got.settingValue);
            Assert.Equal("Night", Config.ReadConfigInfo("gui", "colorScheme", file));
        }
    }

    [Collection("CMCF")]
    public class CMCFManagerTests
    {
        [Fact]
        public void ComesUpWithTheShippedSettings()
        {
            CMCFManager cmcf = CMCFManager.GetInstance();
            Assert.Equal("127.0.0.1", cmcf.CMM.ServerIp);
            Assert.Equal("127.0.0.1", cmcf.CMM.WebServicesServerIp);
            Assert.Equal(ConnProviderConnectionType.Preset, cmcf.CMM.ConnectionProviderConnectionType);
            Assert.Equal(600000u, cmcf.WorkItemQueue.Timeout);
        }
    }
}
