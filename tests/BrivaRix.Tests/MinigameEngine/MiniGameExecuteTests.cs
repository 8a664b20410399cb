using System.Linq;
using System.Xml.Linq;
using MinigameEngine.Infrastructure.Executor;
using Xunit;

namespace BrivaRix.Tests.MinigameEngine
{
    public class MiniGameExecuteTests
    {
        [Fact]
        public void AScriptSavedByTheParserLoadsBackAsTheSameActions()
        {
            var script = XElement.Parse(@"
<Execute>
  <linkedState Name='Win'>
    <paralleldata>
      <action type='ComponentAction' elementId='{currentSelectedId}' eventId='open'/>
      <action type='Sound' soundName='win.ogg'/>
    </paralleldata>
    <paralleldata><action type='MoveElementAction' elementId='coin' startValue='a' endValue='b'/></paralleldata>
  </linkedState>
</Execute>");
            var saved = ExecuteParser.Save(ExecuteParser.Load(script).ToDictionary(x => x.Key, x => x.Value.Item2)).ToList();
            var again = ExecuteParser.Load(new XElement("Execute", saved));

            var groups = again["Win"].Item2;
            Assert.Equal(new[] { "ComponentAction Initial", "Sound" }, groups[0].Select(c => c.Type + (c.IsInitial ? " Initial" : "")));
            Assert.Equal(new[] { "MoveElementAction Initial" }, groups[1].Select(c => c.Type + (c.IsInitial ? " Initial" : "")));
            var component = saved.Single().Elements().First().Elements().First();
            Assert.Equal("{currentSelectedId}", (string)component.Attribute("elementId"));
            Assert.Equal("open", (string)component.Attribute("eventId"));
        }
    }
}
