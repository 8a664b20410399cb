using System.IO;
using Evtero;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.SceneV2.Resource;
using Evtero.States;
using Evtero.Storage;
using Xunit;
using static BrivaRix.Tests.Evtero.Content.Package;

namespace BrivaRix.Tests.Evtero.Content
{
    public class ContentManagerTests
    {
        static readonly byte[] Assets = Zip(
            ("Lobby/scene.object", Json(@"{'objects': {
                'root': {'type': 'sceneObject', 'properties': {'Id': 'root'}, 'stateMachine': 'root.stm',
                         'children': ['logo', {'type': 'text', 'properties': {'Id': 'title', 'Text': 'Hi'}}],
                         'gpuStates': ['alpha']},
                'logo': {'type': 'sprite', 'properties': {'Id': 'logo', 'Position': [10, 20]}},
                'alpha': {'type': 'blend', 'sourceFactor': 'SourceAlpha', 'destinationFactor': 'InverseSourceAlpha'}}}")),
            ("Common/root.stm", Json(@"{'initialState': 'idle', 'repostToChild': true, 'states': {
                'idle': {'transitions': [{'event': 'go', 'target': 'done'}]},
                'done': {'type': 'final'}}}")));

        // As a screen does: its folder of the package first, the common folder behind it.
        [Fact]
        public void ScreenContentComesFromItsFolderThenTheCommonOneAndMissingContentIsNull()
        {
            var game = new Game(ContentPlatform.Create(null));
            var package = ZipFile.CreateZipFile(new MemoryStream(Assets), "package.zip");
            using (var common = new HierarchicContentManager(game, new ZipFileStorage(package, "Common/")))
            using (var screen = new HierarchicContentManager(common, game, new ZipFileStorage(package, "Lobby/")))
            {
                var scene = screen.Load<SceneResource>("scene.object");
                Assert.Same(scene, screen.Load<SceneResource>("scene.object"));

                var root = (SceneObjectResource)scene.Objects["root"];
                Assert.Equal("sceneObject", root.Type);
                Assert.Equal("logo", root.Children[0]);
                Assert.Equal("Hi", ((SceneObjectResource)root.Children[1]).Properties["Text"]);
                Assert.Same(root.Children[1], scene.Find("title"));
                Assert.Same(scene.Objects["logo"], scene.Find("logo"));
                var blend = (BlendEffectResource)scene.Objects[(FastString)(string)root.GpuStates[0]];
                Assert.Equal(BlendFactor.SourceAlpha, blend.SourceColorBlendFactor);
                Assert.Equal(BlendFactor.InverseSourceAlpha, blend.DestinationColorBlendFactor);

                var machine = screen.Load<StateMachineResource>(root.StateMachine);
                Assert.True(machine.RepostToChild);
                Assert.Equal(ChildMode.Exclusive, machine.ChildMode);
                Assert.Equal("idle", machine.InitialState);
                var go = (IdEventTransitionResource)((StateResource)machine.States["idle"]).Transitions[0];
                Assert.Equal(("go", "done"), (go.EventId, go.TargetStateID));
                Assert.IsType<FinalStateResource>(machine.States["done"]);

                Assert.Null(screen.Load<SceneResource>("missing.object"));
                Assert.Null(screen.OpenStream("missing.object"));
            }
        }
    }
}
