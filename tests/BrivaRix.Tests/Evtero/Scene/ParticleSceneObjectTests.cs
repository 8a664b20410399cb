using System;
using System.IO;
using BrivaRix.Tests.Evtero.Content;
using BrivaRix.Tests.Evtero.Graphics;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using Evtero.Storage;
using Xunit;
using static BrivaRix.Tests.Evtero.Content.Package;

namespace BrivaRix.Tests.Evtero.Scene
{
    [Collection("GL")]
    public class ParticleSceneObjectTests
    {
        const int Side = 16;
        readonly GLTestView view;

        public ParticleSceneObjectTests(GLTestView view)
        {
            this.view = view;
        }

        // Red 2x2 sparks from (4, 8), going right at 4 a second: 4 a second, each living a second,
        // for 2 seconds.
        static readonly byte[] Assets = Zip(
            ("scene.object", Json(@"{'objects': {'root': {'type': 'particles',
                'properties': {'Id': 'sparks', 'ParticlesName': 'sparks.pex', 'SpriteName': 'spark.pvr'}}}}")),
            ("sparks.pex", @"<particleEmitterConfig>
                <sourcePosition x='4' y='8'/><speed value='4'/><angle value='0'/>
                <particleLifeSpan value='1'/><maxParticles value='4'/><duration value='2'/>
                <startParticleSize value='2'/><finishParticleSize value='2'/>
                <startColor red='1' green='1' blue='1' alpha='1'/><finishColor red='1' green='1' blue='1' alpha='1'/>
                </particleEmitterConfig>"),
            ("spark.pvr", Pvr(2, 2, 255, 0, 0)));

        [Fact]
        public void SparksAreEmittedMovedDrawnAndDieAndResetStartsAgain()
        {
            var (counts, moved, shot, afterReset) = view.Invoke(() =>
            {
                var game = new Game(ContentPlatform.Create(view.Device));
                var content = new HierarchicContentManager(game,
                    new ZipFileStorage(ZipFile.CreateZipFile(new MemoryStream(Assets), "package.zip"), ""));
                var sparks = new SceneBuilder(game, content).BuildSceneObject<ParticleSceneObject>("root", content.Load<SceneResource>("scene.object"));
                game.ComponentManager.Add(sparks);

                var seen = new int[12];
                var picture = Frame(game);
                seen[0] = sparks.ParticleSystem.ParticleCount;
                var first = sparks.ParticleSystem.GetParticles()[0].Position;
                for (int i = 1; i < seen.Length; i++)
                {
                    Step(game);
                    seen[i] = sparks.ParticleSystem.ParticleCount;
                    if (i == 1)
                        first = sparks.ParticleSystem.GetParticles()[0].Position - first;
                }
                sparks.Reset();
                Step(game);
                var result = (seen, first, picture, sparks.ParticleSystem.ParticleCount);
                game.Dispose();
                content.Dispose();
                return result;
            });

            // A quarter second a frame: one more each frame until the four fit, one dying as one is
            // born, none born after 2 seconds; the first moved a quarter of 4 in that time.
            Assert.Equal(new[] { 1, 2, 3, 4, 4, 4, 4, 4, 3, 2, 1, 0 }, counts);
            Assert.Equal(new Vector2D(1, 0), moved);
            Assert.Equal(1, afterReset);

            // The first spark, centred on (4, 8).
            Assert.Equal(new byte[] { 255, 0, 0, 255 }, Pixel(shot, 3, 7));
            Assert.Equal(new byte[] { 255, 0, 0, 255 }, Pixel(shot, 4, 8));
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(shot, 5, 8));
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(shot, 4, 6));
        }

        static void Step(Game game)
        {
            game.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.25)));
        }

        /// <summary>Updates a quarter second, draws into a render target and reads it back.</summary>
        byte[] Frame(Game game)
        {
            return view.DrawFrame(game, TimeSpan.FromSeconds(0.25), Side, Side);
        }

        static byte[] Pixel(byte[] pixels, int x, int y)
        {
            return GLTestView.Pixel(pixels, Side, x, y);
        }
    }
}
