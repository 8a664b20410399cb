using System;
using System.IO;
using BrivaRix.Tests.Evtero.Graphics;
using Evtero;
using Evtero.Content;
using Evtero.Input;
using Evtero.Scene;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;
using Evtero.Storage;
using Xunit;
using static BrivaRix.Tests.Evtero.Content.Package;

namespace BrivaRix.Tests.Evtero.Content
{
    /// <summary>A screen's scene read from its package and built as a screen builds it.</summary>
    [Collection("GL")]
    public class SceneFromJsonTests
    {
        const int Side = 16;
        readonly GLTestView view;

        public SceneFromJsonTests(GLTestView view)
        {
            this.view = view;
        }

        // A parent at (4, 2) holding a red 2x2 sprite at (2, 2), the text "A" at (6, 6) and a 4x4
        // button at (0, 8). Clicking the button moves its parent's state machine on: the text
        // becomes "AA" and the sprite slides to (6, 2) in a second.
        static readonly byte[] Assets = Zip(
            ("Lobby/scene.object", Json(@"{'objects': {
                'root': {'type': 'sceneObject', 'stateMachine': 'root.stm',
                         'properties': {'Id': 'root', 'Position': [4, 2]}, 'children': ['logo', 'title', 'ok']},
                'logo': {'type': 'sprite', 'animation': 'logo.actions',
                         'properties': {'Id': 'logo', 'SpriteName': 'logo.pvr', 'Position': [2, 2]}},
                'title': {'type': 'text', 'properties': {'Id': 'title', 'FontName': 'font.fnt', 'Text': 'A', 'Position': [6, 6]}},
                'ok': {'type': 'button', 'properties': {'Id': 'ok', 'Position': [0, 8], 'Size': [4, 4]}}}}")),
            ("Lobby/root.stm", Json(@"{'initialState': 'idle', 'states': {
                'idle': {'transitions': [{'action': 'Clicked', 'object': 'ok', 'target': 'done'}]},
                'done': {'otherProperties': {'title': {'Text': 'AA'}}, 'otherAnimations': {'logo': ['slide']}}}}")),
            ("Lobby/logo.actions", Json(@"{'actions': {
                'slide': {'type': 'interpolate', 'property': 'Position', 'frames': [{'time': 0, 'value': [2, 2]}, {'time': 1, 'value': [6, 2]}]}}}")),
            ("Lobby/logo.pvr", Pvr(2, 2, 255, 0, 0)),
            ("Common/font.fnt", @"<font><common lineHeight='3' base='3'/><pages><page id='0' file='font.pvr'/></pages>
                <chars><char id='65' x='0' y='0' width='2' height='3' xoffset='0' yoffset='0' xadvance='3'/></chars></font>"),
            ("Common/font.pvr", Pvr(2, 3, 255, 255, 255)));

        [Fact]
        public void SceneIsBuiltDrawnWithItsTransformsFoundByIdAndItsButtonRunsTheStateMachine()
        {
            var (before, after, texts) = view.Invoke(() =>
            {
                var game = new Game(ContentPlatform.Create(view.Device));
                var package = ZipFile.CreateZipFile(new MemoryStream(Assets), "package.zip");
                var common = new HierarchicContentManager(game, new ZipFileStorage(package, "Common/"));
                var screen = new HierarchicContentManager(common, game, new ZipFileStorage(package, "Lobby/"));

                var builder = new SceneBuilder(game, screen);
                var root = builder.BuildSceneObject<SceneObject>("root", screen.Load<SceneResource>("scene.object"));
                game.ComponentManager.Add(root);
                var first = Frame(game, 0);

                var title = root.FindById<TextSceneObject>("title");
                var ok = root.FindById<Button>("ok");
                var touches = (ITouchListener)game.ComponentManager;
                var touch = new Touch(new Point(5, 11), TimeSpan.Zero);
                touches.Begin(touch);
                touches.End(touch, touch);
                Frame(game, 0.5f);
                var second = Frame(game, 0.6f);

                var found = (title.Text, ok != null, root.FindById<SpriteSceneObject>("logo").Model.Position);
                game.Dispose();
                screen.Dispose();
                common.Dispose();
                return (first, second, found);
            });

            // The sprite at (4, 2) + (2, 2), the glyph at (4, 2) + (6, 6).
            Assert.Equal(new byte[] { 255, 0, 0, 255 }, Pixel(before, 6, 4));
            Assert.Equal(new byte[] { 255, 0, 0, 255 }, Pixel(before, 7, 5));
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(before, 8, 4));
            Assert.Equal(new byte[] { 255, 255, 255, 255 }, Pixel(before, 11, 10));
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(before, 12, 10));

            Assert.Equal("AA", texts.Item1);
            Assert.True(texts.Item2);
            Assert.Equal(new Vector2D(6, 2), texts.Item3);
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(after, 6, 4));
            Assert.Equal(new byte[] { 255, 0, 0, 255 }, Pixel(after, 10, 4));
            Assert.Equal(new byte[] { 255, 255, 255, 255 }, Pixel(after, 14, 10));
        }

        /// <summary>Updates by the seconds given, draws into a render target and reads it back.</summary>
        byte[] Frame(Game game, float seconds)
        {
            return view.DrawFrame(game, TimeSpan.FromSeconds(seconds), Side, Side);
        }

        static byte[] Pixel(byte[] pixels, int x, int y)
        {
            return GLTestView.Pixel(pixels, Side, x, y);
        }
    }
}
