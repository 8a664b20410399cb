using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using BrivaRix.Tests.Evtero.Content;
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
using ZipFile = Evtero.Storage.ZipFile;

namespace BrivaRix.Tests.BrivaRix.Common
{
    /// <summary>The scenes 006 ships, read from the package as its build packs them.</summary>
    [Collection("GL")]
    public class ShippedScenesTests
    {
        readonly GLTestView view;

        public ShippedScenesTests(GLTestView view)
        {
            this.view = view;
        }

        static string AssetsFolder()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "006_BrivaRixAndroid", "Assets")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "006_BrivaRixAndroid", "Assets");
        }

        /// <summary>The stored zip of the assets folder, as 006's build makes package.zip.</summary>
        static (ZipFile package, string[] scenes) Package()
        {
            var folder = AssetsFolder();
            var bytes = new MemoryStream();
            System.IO.Compression.ZipFile.CreateFromDirectory(folder, bytes, CompressionLevel.NoCompression, false);
            var scenes = Directory.GetFiles(folder, "*.object", SearchOption.AllDirectories)
                .Select(f => Path.GetRelativePath(folder, f).Replace('\\', '/')).OrderBy(f => f).ToArray();
            return (ZipFile.CreateZipFile(new MemoryStream(bytes.ToArray()), "package.zip"), scenes);
        }

        /// <summary>
        /// A scene's object built as a screen builds it, from its folder first and Common/ behind it:
        /// its root, or the named object (icons and animations are built by their names).
        /// </summary>
        static SceneObject Build(Game game, ZipFile package, IHierarchicContentManager common, string scene, out IContentManager content, string name = "root")
        {
            var slash = scene.LastIndexOf('/');
            var folder = slash < 0 ? "" : scene.Substring(0, slash + 1);
            content = new HierarchicContentManager(common, game, new ZipFileStorage(package, folder));
            return new SceneBuilder(game, content).BuildSceneObject<SceneObject>(name, content.Load<SceneResource>(scene.Substring(slash + 1)));
        }

        [Fact]
        public void EveryShippedSceneBuildsAndDrawsWithItsTextInTheDefaultFont()
        {
            var failures = view.Invoke(() =>
            {
                var game = new Game(ContentPlatform.Create(view.Device));
                var (package, scenes) = Package();
                var common = new HierarchicContentManager(game, new ZipFileStorage(package, "Common/"));
                var failed = scenes.Where(scene =>
                {
                    var names = new HierarchicContentManager(common, game, new ZipFileStorage(package, ""))
                        .Load<SceneResource>(scene).Objects.Keys.ToList();
                    return names.Count == 0 || names.Any(name =>
                    {
                        var root = Build(game, package, common, scene, out IContentManager content, name.ToString());
                        if (root == null)
                            return true;
                        game.ComponentManager.Add(root);
                        view.DrawFrame(game, TimeSpan.FromSeconds(0.1), 32, 32);
                        // Every glyph-map text found its font, and says just its words (no "@x,y,w,h" layout).
                        var faulty = root.FindAllById<TextSceneObject>("BtnName").Any(t => t.TextLineRenderer.GlyphMap == null)
                            || root.FindByType<BaseTextLabel>().Any(t => Regex.IsMatch(t.Text ?? "", @"@-?\d+,-?\d+,\d+,\d+$"));
                        game.ComponentManager.Remove(root, ComponentRemoveMode.Dispose);
                        content.Dispose();
                        return faulty;
                    });
                }).ToList();
                game.Dispose();
                common.Dispose();
                return (scenes.Length, failed);
            });

            Assert.True(failures.Length > 50);
            Assert.Empty(failures.failed);
        }

        [Fact]
        public void TheGenericMessageSwitchesToTwoButtonsAndTakesATouchOnTheSecond()
        {
            var (oneVisible, twoVisible, clicks) = view.Invoke(() =>
            {
                var game = new Game(ContentPlatform.Create(view.Device));
                var (package, _) = Package();
                var common = new HierarchicContentManager(game, new ZipFileStorage(package, "Common/"));
                var root = Build(game, package, common, "Popups/Generic_messages_universal.object", out IContentManager content);
                game.ComponentManager.Add(root);
                view.DrawFrame(game, TimeSpan.FromSeconds(0.1), 32, 32);
                var ok = root.FindById<Button>("OkBtn");
                var no = root.FindById<Button>("Ok1Btn");
                var single = (ok.Visible, no.Visible);

                root.PostStateMachineEvent("two");
                view.DrawFrame(game, TimeSpan.FromSeconds(0.1), 32, 32);
                var pair = (ok.Visible, no.Visible);
                int yes = 0, noes = 0;
                root.FindById<Button>("Ok0Btn").Clicked += () => yes++;
                no.Clicked += () => noes++;
                var centre = no.Model.WorldPosition + new Vector2D(no.Model.Size.Width / 2f, no.Model.Size.Height / 2f);
                var touch = new Touch(new Point((int)centre.X, (int)centre.Y), TimeSpan.Zero);
                var touches = (ITouchListener)game.ComponentManager;
                touches.Begin(touch);
                touches.End(touch, touch);
                game.Dispose();
                content.Dispose();
                common.Dispose();
                return (single, pair, (yes, noes));
            });

            Assert.Equal((true, false), oneVisible);
            Assert.Equal((false, true), twoVisible);
            Assert.Equal((0, 1), clicks);
        }
    }
}
