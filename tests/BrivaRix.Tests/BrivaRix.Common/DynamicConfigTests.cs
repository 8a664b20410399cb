using System.Collections.Generic;
using BrivaRix.Common;
using Slots.Common.Config;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common
{
    public class DynamicConfigTests
    {
        const string Yaml = @"
stage_specific:
  Prod:
    servers:
      base_path: http://prod.example
  Stage9:
    servers:
      base_path: http://stage9.example
common:
  servers:
    server_path: /ClientApi/messagebroker/amf
  other:
    MGAPLoopTime: '3000'
";

        /// <summary>
        /// `section:key` reads the chosen stage's value first and the common one next, from the
        /// YAML the config server answers.
        /// </summary>
        [Fact]
        public void KeysReadTheStageThenTheCommonSectionOfTheServersYaml()
        {
            var config = new DynamicConfig(DynamicConfig.Parse(Yaml));
            config.SetStage("Stage9");

            Assert.Equal("http://stage9.example", config.Get<string>("servers:base_path"));
            Assert.Equal("/ClientApi/messagebroker/amf", config.Get<string>("servers:server_path"));
            Assert.Equal(3000, config.Get<int>("other:MGAPLoopTime"));
            Assert.Throws<KeyNotFoundException>(() => config.Get<string>("other:ADXServiceEnabled"));

            config.SetStage("Prod");
            Assert.Equal("http://prod.example", config.Get<string>("servers:base_path"));
        }

        /// <summary>
        /// A failed download gives empty text or an error page: Parse gives null, and the
        /// bootstrapper falls back to the built-in map, read the same way.
        /// </summary>
        [Fact]
        public void NoConfigFromTheServerFallsBackToTheBuiltInMap()
        {
            Assert.Null(DynamicConfig.Parse(string.Empty));
            Assert.Null(DynamicConfig.Parse("<html><body>Not found</body></html>"));

            var config = new DynamicConfig(DynamicConfigGenerated.Map);
            config.SetStage("Prod");
            Assert.Equal("http://cc-fb-mobile.example", config.Get<string>("servers:base_path"));
            Assert.Equal("/casino-server/payment/callbacks/android", config.Get<string>("servers:payment_callback_url_android"));
            Assert.Equal("true", config.Get<string>("other:ADXServiceEnabled"));
        }
    }
}
