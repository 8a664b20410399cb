using System;
using Evtero;
using Evtero.Graphics;
using Evtero.Scene;
using BrivaRix.Tests.Evtero.Graphics;
using Xunit;

namespace BrivaRix.Tests.Evtero.Scene
{
    /// <summary>A scene built as the game builds one, drawn by the game into a render target.</summary>
    [Collection("GL")]
    public class SceneDrawingTests
    {
        const int Side = 16;
        readonly GLTestView view;

        public SceneDrawingTests(GLTestView view)
        {
            this.view = view;
        }

        [Fact]
        public void ChildrenAreDrawnPlacedAndTintedByTheirParentsInDrawOrder()
        {
            byte[][] frames = view.Invoke(() =>
            {
                var game = new Game(new TestPlatform { GraphicsDevice = view.Device, DefaultGraphicsAdapter = view });
                var content = new SheetContent();
                content.Items["red"] = Sheet(255, 0, 0);
                content.Items["green"] = Sheet(0, 255, 0);

                // A parent at (4, 4), twice the size, half transparent; in it a green square and,
                // drawn over it by its draw order though added first, a red one overlapping it.
                var scene = new SceneObject(game, content);
                scene.Model.Position = new Vector2D(4, 4);
                scene.Model.Scale = new Vector2D(2, 2);
                scene.Model.Color = new Color(255, 255, 255, 128);
                var red = Square(game, content, "red", 0, 0);
                red.DrawOrder = 1;
                var green = Square(game, content, "green", 1, 1);
                scene.AddChild(red);
                scene.AddChild(green);
                game.ComponentManager.Add(scene);

                var shots = new byte[3][];
                shots[0] = Frame(game);
                red.Visible = false;
                shots[1] = Frame(game);
                scene.Hidden = true;
                shots[2] = Frame(game);
                game.Dispose();
                return shots;
            });

            // Red covers (4, 4) to (8, 8); green (6, 6) to (10, 10), under half-transparent red
            // where they meet (green over red would give 64, 128, 0, 192).
            AssertNear(new byte[] { 128, 0, 0, 128 }, Pixel(frames[0], 5, 5));
            AssertNear(new byte[] { 128, 64, 0, 192 }, Pixel(frames[0], 7, 7));
            AssertNear(new byte[] { 0, 128, 0, 128 }, Pixel(frames[0], 9, 9));
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(frames[0], 3, 3));
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(frames[0], 10, 10));

            // An invisible child is not drawn; a hidden parent hides all below it.
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(frames[1], 5, 5));
            AssertNear(new byte[] { 0, 128, 0, 128 }, Pixel(frames[1], 7, 7));
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(frames[2], 7, 7));
        }

        static SpriteSceneObject Square(Game game, SheetContent content, string sprite, float x, float y)
        {
            var square = new SpriteSceneObject(game, content, sprite);
            square.Sprite.DimensionSource = DimensionSource.Size;
            square.Model.Size = new Size(2, 2);
            square.Model.Position = new Vector2D(x, y);
            return square;
        }

        /// <summary>A sheet of one premultiplied, opaque 1x1 frame.</summary>
        unsafe SpriteFrameSheet Sheet(byte r, byte g, byte b)
        {
            var texture = view.Device.CreateTexture<Texture2D>(SurfaceFormat.Rgba8888, 1, 1, true);
            byte* texel = stackalloc byte[] { r, g, b, 255 };
            texture.SetData((IntPtr)texel);
            var frame = new SpriteFrame(new Rectangle(0, 0, 1, 1), new Point(0, 0), 1, 1);
            return new SpriteFrameSheet(texture, new[] { frame });
        }

        /// <summary>Updates and draws a frame into a cleared render target and reads it back, row y as drawing row y.</summary>
        byte[] Frame(Game game)
        {
            return view.DrawFrame(game, TimeSpan.FromMilliseconds(16), Side, Side);
        }

        static byte[] Pixel(byte[] pixels, int x, int y)
        {
            return GLTestView.Pixel(pixels, Side, x, y);
        }

        static void AssertNear(byte[] expected, byte[] actual)
        {
            for (int i = 0; i < 4; i++)
                Assert.True(Math.Abs(expected[i] - actual[i]) <= 2,
                    $"expected {string.Join(",", expected)}, got {string.Join(",", actual)}");
        }
    }
}
