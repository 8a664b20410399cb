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
    <Round name='Spin' type='Popup' scene='wheel' sceneAlign='Height' jump='false' return='TotalWin|Picks' dimPercent='0.3'>
      <Components>
        <Component type='ButtonSet' behaviour='Dynamic' sendValue='Count' interval='3' name='slots'>
          <Template value='slot{0}' count='8' sourceScene='slots'/>
          <PlaceHolder value='place{0}' count='8' sourceScene='places'/>
        </Component>
        <Component type='Share'><Template value='share' count='1'/></Component>
        <Component type='Share'><Creation sourceScene='s' sourceId='id' template='t'/></Component>
      </Components>
      <Parameters><Parameter name='bet'/></Parameters>
      <Execute>
        <linkedState Name='Win'><paralleldata><action type='EmptyAction' duration='100'/></paralleldata></linkedState>
      </Execute>
    </Round>
  </Rounds>
  <Templates>
    <Execute><linkedState Name='Shared'/></Execute>
    <Parameters><Parameter name='win'/></Parameters>
  </Templates>
</MiniGame>";

        static MiniGameConfiguration Read(Stream stream) => new XmlMiniGameConfigurationReader(stream).Read();

        static string Describe(ComponentTemplateConfiguration t) => t == null ? "-" : $"{t.Value}/{t.Count}/{t.SourceScene}";

        static string[] Describe(MiniGameConfiguration configuration) =>
            configuration.Rounds.SelectMany(r => new[] { $"{r.Name} {r.Type} {r.Scene} {r.SceneAlign} {r.Jump} {r.Returns} {r.DimPercent}" }
                .Concat(r.Components.Select(c => $"{c.Name} {c.Type} {c.Behaviour} {c.SendValue} {c.Interval} {Describe(c.Template)} {Describe(c.PlaceHolder)}"
                    + (c.Creation == null ? "" : $" {c.Creation.SourceScene}/{c.Creation.SourceId}/{c.Creation.TemplateId}"))))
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
                "Spin Popup wheel Height False TotalWin, Picks 0.3",
                "slots ButtonSet Dynamic Count 3 slot{0}/8/slots place{0}/8/places",
                " Share Static None 0 share/1/ -",
                " Share Static None 0 - - s/id/t",
            }, Describe(again));
            Assert.True(XNode.DeepEquals(read.Rounds.Single().ExecuteSection, again.Rounds.Single().ExecuteSection));
            Assert.True(XNode.DeepEquals(read.Rounds.Single().ParametersSection, again.Rounds.Single().ParametersSection));
            Assert.True(XNode.DeepEquals(read.TemplateConfiguration.TemplateExecution, again.TemplateConfiguration.TemplateExecution));
            Assert.True(XNode.DeepEquals(read.TemplateConfiguration.TemplateParameters, again.TemplateConfiguration.TemplateParameters));
        }
    }
}
