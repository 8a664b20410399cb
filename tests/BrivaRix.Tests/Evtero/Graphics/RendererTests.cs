using System;
using Evtero;
using Evtero.Graphics;
using OpenTK.Graphics.ES20;
using Xunit;
using Color = Evtero.Color;

namespace BrivaRix.Tests.Evtero.Graphics
{
    [Collection("GL")]
    public class RendererTests
    {
        const int Side = 8;
        readonly GLTestView view;

        public RendererTests(GLTestView view)
        {
            this.view = view;
        }

        [Fact]
        public void SpriteIsDrawnIntoARenderTargetTexelForTexel()
        {
            // A 2x2 texture (red, green / blue, white) drawn 4x4 at (2, 2).
            byte[] pixels = Draw(
                new byte[] { 255, 0, 0, 255, 0, 255, 0, 255, 0, 0, 255, 255, 255, 255, 255, 255 }, 2,
                (batch, texture) => batch.Draw(texture, new RectangleF(2, 2, 4, 4)));

            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(pixels, 0, 0));
            Assert.Equal(new byte[] { 255, 0, 0, 255 }, Pixel(pixels, 2, 2));
            Assert.Equal(new byte[] { 0, 255, 0, 255 }, Pixel(pixels, 5, 2));
            Assert.Equal(new byte[] { 0, 0, 255, 255 }, Pixel(pixels, 2, 5));
            Assert.Equal(new byte[] { 255, 255, 255, 255 }, Pixel(pixels, 5, 5));
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(pixels, 6, 6));
        }

        [Fact]
        public void BlendStateDecidesWhetherTheTargetShowsThrough()
        {
            // Half-transparent red over the blue the target is cleared to.
            byte[] halfRed = { 255, 0, 0, 128 };
            byte[] blended = Draw(halfRed, 1,
                (batch, texture) => batch.Draw(texture, new RectangleF(0, 0, Side, Side)), Blue);
            byte[] replaced = Draw(halfRed, 1, (batch, texture) =>
            {
                batch.PushStates(null, batch.RenderSupport.BlendStatesManager.GetResource(BlendDescription.Opaque), null, null, null);
                batch.Draw(texture, new RectangleF(0, 0, Side, Side));
                batch.PopStates();
            }, Blue);

            AssertNear(new byte[] { 128, 0, 127, 255 }, Pixel(blended, 3, 3));
            AssertNear(new byte[] { 128, 0, 0, 128 }, Pixel(replaced, 3, 3));
        }

        [Fact]
        public void StencilStateKeepsDrawingInsideTheMarkedArea()
        {
            byte[] white = { 255, 255, 255, 255 };
            byte[] pixels = Draw(white, 1, (batch, texture) =>
            {
                RenderSupport support = batch.RenderSupport;
                // Mark the left half in the stencil without drawing color...
                BlendDescription noColor = BlendDescription.Opaque;
                noColor.WriteColorMask = ColorWriteMask.None;
                StencilDescription mark = StencilDescription.Disabled;
                mark.Enable = true;
                mark.ReferenceValue = 1;
                mark.ZPass = StencilOperation.Replace;
                batch.PushStates(null, support.BlendStatesManager.GetResource(noColor), null, null,
                    support.StencilStatesManager.GetResource(mark));
                batch.Draw(texture, new RectangleF(0, 0, Side / 2, Side));
                batch.PopStates();
                // ...then fill the whole target where the stencil holds 1.
                StencilDescription inside = StencilDescription.Disabled;
                inside.Enable = true;
                inside.ReferenceValue = 1;
                inside.Function = CompareFunction.Equal;
                batch.PushStates(null, null, null, null, support.StencilStatesManager.GetResource(inside));
                batch.Draw(texture, new RectangleF(0, 0, Side, Side));
                batch.PopStates();
            });

            Assert.Equal(white, Pixel(pixels, 1, 4));
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(pixels, 6, 4));
        }

        [Fact]
        public void TextIsDrawnGlyphByGlyphInTheTintColor()
        {
            // An alpha-only glyph texture: every glyph 2x4 of full coverage, advancing 3.
            var texels = new byte[4 * 4];
            Array.Fill(texels, (byte)255);
            byte[] pixels = Draw(SurfaceFormat.Alpha, texels, 4, 4, (batch, texture) =>
            {
                var text = new TextLineRenderer(new GlyphMapRenderContext { GlyphMap = new GlyphMap(texture) })
                {
                    Text = "ab",
                    HorizontalAlignment = HAlignment.Right
                };
                text.Draw(Vector2D.Zero, Vector2D.Zero, Matrix2D.Identity, new Color(255, 0, 0, 255),
                    new global::Evtero.Size(Side, Side), batch);
            });

            // 6 pixels of text set right in 8: glyphs on columns 2-3 and 5-6.
            byte[] red = { 255, 0, 0, 255 }, none = { 0, 0, 0, 0 };
            Assert.Equal(new[] { none, none, red, red, none, red, red, none }, Row(pixels, 1));
            Assert.Equal(none, Pixel(pixels, 2, 5));
        }

        sealed class GlyphMap : AbstractGlyphMap
        {
            readonly Texture2D texture;
            public GlyphMap(Texture2D texture) : base(null) { this.texture = texture; }
            public override Glyph[] WarmUp(string text) => Array.ConvertAll(text.ToCharArray(), c => this[c]);
            public override bool ContainsGlyphs(string text) => true;
            public override Texture2D Texture => texture;
            public override int LineHeight => 4;
            public override int BaseOffset => 3;
            public override Glyph this[char index] => new Glyph(index, new SpriteFrame(new Rectangle(0, 0, 2, 4), default, 3, 4));
            public override int GetKerningValue(int first, int second) => 0;
        }

        static byte[][] Row(byte[] pixels, int y)
        {
            var row = new byte[Side][];
            for (int x = 0; x < Side; x++)
                row[x] = Pixel(pixels, x, y);
            return row;
        }

        [Theory]
        [InlineData(typeof(IDefaultProgram), ProgramDefines.Coloring | ProgramDefines.Texturing | ProgramDefines.PremultAlpha |
            ProgramDefines.Texturing2 | ProgramDefines.Texturing3 | ProgramDefines.Texturing4 | ProgramDefines.Color1Modulate |
            ProgramDefines.Color2Add | ProgramDefines.Color3Modulate | ProgramDefines.ColorReplace | ProgramDefines.ColorAdjust |
            ProgramDefines.Mask | ProgramDefines.MaskInvert | ProgramDefines.ColorOffset)]
        [InlineData(typeof(IDefaultProgram), ProgramDefines.Coloring | ProgramDefines.Texturing | ProgramDefines.AlphaTexture |
            ProgramDefines.ColorAdd)]
        [InlineData(typeof(IDefaultProgram), ProgramDefines.Coloring | ProgramDefines.YuvTexturing | ProgramDefines.YuvAlpha |
            ProgramDefines.ColorBlend)]
        [InlineData(typeof(IHueProgram), ProgramDefines.Coloring | ProgramDefines.Texturing)]
        [InlineData(typeof(IContrastProgram), ProgramDefines.Coloring | ProgramDefines.Texturing | ProgramDefines.PremultAlpha)]
        [InlineData(typeof(ISaturationProgram), ProgramDefines.Coloring | ProgramDefines.Texturing)]
        [InlineData(typeof(IBrightnessProgram), ProgramDefines.Coloring | ProgramDefines.Texturing | ProgramDefines.AlphaTexture)]
        [InlineData(typeof(IBlurProgram), (ProgramDefines)(BlurProgramDefines.Radius1 | BlurProgramDefines.Radius2 |
            BlurProgramDefines.Radius3 | BlurProgramDefines.Radius4 | BlurProgramDefines.Radius5 | BlurProgramDefines.Radius6 |
            BlurProgramDefines.Radius7 | BlurProgramDefines.Replace | BlurProgramDefines.PremultAlpha))]
        public void ShaderProgramsCompileAndLink(Type type, ProgramDefines defines)
        {
            AbstractProgram program = view.Invoke(() =>
                view.Device.CreateProgram(new ProgramDescription { Type = type, Defines = (ulong)defines }));

            Assert.IsAssignableFrom(type, program);
            view.Invoke(() => { program.Dispose(); return 0; });
        }

        static readonly Color Blue = new Color(0, 0, 255, 255);

        /// <summary>
        /// Makes a side x side texture of the RGBA texels, draws into a cleared 8x8 render target
        /// as RenderTargetSceneObject does, and reads it back: row y of the result is drawing
        /// row y.
        /// </summary>
        byte[] Draw(byte[] texels, int side, Action<SpriteBatchManager, Texture2D> draw, Color clear = default)
        {
            return Draw(SurfaceFormat.Rgba8888, texels, side, side, draw, clear);
        }

        unsafe byte[] Draw(SurfaceFormat format, byte[] texels, int width, int height,
            Action<SpriteBatchManager, Texture2D> draw, Color clear = default)
        {
            return view.Invoke(() =>
            {
                var device = view.Device;
                var batch = new SpriteBatchManager(new RenderSupport(device));
                var texture = device.CreateTexture<Texture2D>(format, width, height, false);
                fixed (byte* data = texels)
                    texture.SetData((IntPtr)data);
                var target = device.CreateRenderTarget<RenderTarget2D>(Side, Side, true);

                device.SetRenderTarget(target);
                device.ViewPort = new Rectangle(0, 0, Side, Side);
                device.CoordinateSystem = new Rectangle(0, Side, Side, -Side);
                device.Clear(clear);
                batch.Begin();
                draw(batch, texture);
                batch.End();

                var pixels = new byte[Side * Side * 4];
                fixed (byte* result = pixels)
                    GL.ReadPixels(0, 0, Side, Side, All.Rgba, All.UnsignedByte, (IntPtr)result);
                device.SetRenderTarget(null);
                target.Dispose();
                texture.Dispose();
                return pixels;
            });
        }

        static byte[] Pixel(byte[] pixels, int x, int y)
        {
            var pixel = new byte[4];
            Array.Copy(pixels, (y * Side + x) * 4, pixel, 0, 4);
            return pixel;
        }

        static void AssertNear(byte[] expected, byte[] actual)
        {
            for (int i = 0; i < 4; i++)
                Assert.True(Math.Abs(expected[i] - actual[i]) <= 2,
                    $"expected {string.Join(",", expected)}, got {string.Join(",", actual)}");
        }
    }
}
