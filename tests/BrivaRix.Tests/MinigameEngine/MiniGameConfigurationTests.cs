using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using MinigameEngine.Core.Configuration;
using MinigameEngine.Infrastructure.Configuration;
using Xunit;

namespace BrivaRix.Tests.MinigameEngine
{
    public class MiniGameConfigurationTests
    {
        const string Config = @"
<MiniGame name='Wheel'>
  <Rounds>
    <Round name='Spin' type='Popup' scene='wheel' sceneAlign='Height'>
      <Components>
        <Component type='ButtonSet' behaviour='Dynamic' sendValue='Count' interval='3'>
          <Template value='slot{0}' count='8' sourceScene='slots'/>
          <PlaceHolder value='place{0}' count='8' sourceScene='places'/>
        </Component>
        <Component type='Share'><Template value='share' count='1'/></Component>
      </Components>
      <Execute>
        <linkedState Name='Win'><paralleldata><action type='EmptyAction' duration='100'/></paralleldata></linkedState>
      </Execute>
    </Round>
  </Rounds>
</MiniGame>";

        static MiniGameConfiguration Read(Stream stream) => new XmlMiniGameConfigurationReader(stream).Read();

        static string Describe(ComponentTemplateConfiguration t) => t == null ? "-" : $"{t.Value}/{t.Count}/{t.SourceScene}";

        static string[] Describe(MiniGameConfiguration configuration) =>
            configuration.Rounds.SelectMany(r => new[] { $"{r.Name} {r.Type} {r.Scene} {r.SceneAlign}" }
                .Concat(r.Components.Select(c => $"{c.Type} {c.Behaviour} {c.SendValue} {c.Interval} {Describe(c.Template)} {Describe(c.PlaceHolder)}")))
                .ToArray();

        [Fact]
        public void TheWriterWritesBackWhatTheReaderReads()
        {
            var read = Read(new MemoryStream(Encoding.UTF8.GetBytes(Config)));
            var written = new MemoryStream();
            new XmlMiniGameConfigurationWriter(written).Write(read);
            written.Position = 0;
            var again = Read(written);

            Assert.Equal("Wheel", again.Name);
            Assert.Equal(new[]
            {
                "Spin Popup wheel Height",
                "ButtonSet Dynamic Count 3 slot{0}/8/slots place{0}/8/places",
                "Share Static None 0 share/1/ -",
            }, Describe(again));
            Assert.True(XNode.DeepEquals(read.Rounds.Single().ExecuteSection, again.Rounds.Single().ExecuteSection));
        }
    }
}
