using JsonFx.Json;
using Xunit;

namespace Snake.Tests
{
    public class SdkStandInTests
    {
        [Fact]
        public void EnvBuildConfigReadThroughJsonReaderKeepsNestedNetworkConfig()
        {
            string text = "{\"clientVersion\":\"1.0.28\",\"envName\":\"dev\",\"devMode\":true," +
                "\"gameNetConfig\":{\"host\":\"127.0.0.1\",\"port\":9100,\"useSsl\":true}," +
                "\"battleNetConfig\":{\"host\":\"127.0.0.1\",\"port\":9200,\"isTcp\":true}," +
                "\"hostShortCuts\":{\"local\":\"127.0.0.1\"},\"unknownField\":1}";

            EnvBuildConfig config = JsonReader.Deserialize<EnvBuildConfig>(text);

            Assert.True(config.devMode);
            Assert.Equal("127.0.0.1", config.gameNetConfig.host);
            Assert.Equal(9100, config.gameNetConfig.port);
            Assert.True(config.gameNetConfig.useSsl);
            // Fields the text leaves out keep their initial values.
            Assert.Equal(4, config.gameNetConfig.frameLengthSize);
            Assert.Equal(5, config.missingEventFetchSize);
            Assert.True(config.battleNetConfig.isTcp);
            Assert.Equal(9200, config.battleNetConfig.port);
            Assert.Equal("127.0.0.1", config.hostShortCuts["local"]);
        }
    }
}
