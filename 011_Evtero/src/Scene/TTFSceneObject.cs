using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Evtero.Content;
using Evtero.Graphics;

namespace Evtero.Scene
{
    /// <summary>
    /// Scene node that draws text in a TrueType font named by FontName, at FontSize pixels: the
    /// text is rendered into a texture of its own when it changes, and the texture is drawn
    /// placed within the object's size by the alignments. Lines break at '\n', and also at spaces
    /// where a line would pass WrapWidth when that is above 0.
    /// </summary>
    public class TTFSceneObject : SceneObject
    {
        private static readonly PropertyMap propertyMap = CreatePropertyMap<TTFSceneObject>();

        private readonly TextureRenderer _renderer = new TextureRenderer();
        private TTFResource _resource;
        private ITTFFont _font;
        private Texture2D _texture;
        private string _text;
        private int _fontSize = 16;
        private bool _changed;

        public TTFSceneObject()
        {
        }

        public TTFSceneObject(Game game, IContentManager manager)
            : base(game, manager)
        {
        }

        public string FontName { get; set; }

        public int FontSize
        {
            get { return _fontSize; }
            set
            {
                _fontSize = value;
                if (_font != null)
                    _font.Size = value;
                _changed = true;
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    _changed = true;
                }
            }
        }

        public HAlignment HorizontalAlignment { get; set; }

        public VAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// The size of the rendered text, as of the last draw.
        /// </summary>
        public Size TextSize
        {
            get { return _texture != null ? new Size(_texture.Width, _texture.Height) : Size.Empty; }
        }

        protected virtual int WrapWidth
        {
            get { return 0; }
        }

        /// <summary>
        /// Shows the text cut to maxLength characters with the ending added; shorter text shows as it is.
        /// </summary>
        public void SetTrimmedText(string text, string ending = "...", int maxLength = 20)
        {
            Text = text != null && text.Length > maxLength ? text.Substring(0, maxLength) + ending : text;
        }

        protected override PropertyMap GetPropertyMap()
        {
            return propertyMap;
        }

        protected override void RegisterProperties(PropertyMap map)
        {
            map.Register<TTFSceneObject, string>("FontName", (o, v) => o.FontName = v, o => o.FontName, null);
            map.Register<TTFSceneObject, int>("FontSize", (o, v) => o.FontSize = v, o => o.FontSize, 16);
            map.Register<TTFSceneObject, string>("Text", (o, v) => o.Text = v, o => o.Text, null);
            map.Register<TTFSceneObject, HAlignment>("HAlignment", (o, v) => o.HorizontalAlignment = v, o => o.HorizontalAlignment, HAlignment.None);
            map.Register<TTFSceneObject, VAlignment>("VAlignment", (o, v) => o.VerticalAlignment = v, o => o.VerticalAlignment, VAlignment.None);
            base.RegisterProperties(map);
        }

        protected override void LoadComponentGfxContent()
        {
            if (!string.IsNullOrEmpty(FontName))
            {
                _resource = ContentManager.Load<TTFResource>(FontName);
                if (_resource != null)
                {
                    _resource.AddReference();
                    _font = _resource.GetInstance();
                    _font.Size = _fontSize;
                }
            }
            _changed = true;
            base.LoadComponentGfxContent();
        }

        protected override void UnloadComponentGfxContent()
        {
            if (_texture != null)
                _texture.Dispose();
            _texture = null;
            if (_font != null)
                _font.Dispose();
            _font = null;
            _resource.Release();
            _resource = null;
            base.UnloadComponentGfxContent();
        }

        protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
        {
            if (_changed)
            {
                _changed = false;
                RenderText();
            }
            if (_texture == null)
                return false;

            Size size = renderParams.size;
            float left = 0f, top = 0f;
            if (HorizontalAlignment == HAlignment.Center)
                left = (size.Width - _texture.Width) / 2f;
            else if (HorizontalAlignment == HAlignment.Right)
                left = size.Width - _texture.Width;
            if (VerticalAlignment == VAlignment.Center)
                top = (size.Height - _texture.Height) / 2f;
            else if (VerticalAlignment == VAlignment.Bottom)
                top = size.Height - _texture.Height;

            return _renderer.Draw(renderParams.worldPosition, renderParams.origin - new Vector2D(left, top),
                renderParams.worldTransform, renderParams.worldColor, Size.Empty, manager);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && _texture != null)
            {
                _texture.Dispose();
                _texture = null;
            }
        }

        /// <summary>
        /// Renders the lines into a new texture: white, the glyphs' coverage as alpha, premultiplied.
        /// </summary>
        private void RenderText()
        {
            if (_texture != null)
                _texture.Dispose();
            _texture = null;
            if (_font == null || string.IsNullOrEmpty(_text))
                return;

            List<string> lines = BreakLines(_text);
            int lineHeight = _font.LineHeight;
            int width = 0;
            for (int i = 0; i < lines.Count; i++)
                width = Math.Max(width, Measure(lines[i]));
            int height = lineHeight * lines.Count;
            if (width <= 0 || height <= 0)
                return;

            byte[] pixels = new byte[width * height * 4];
            for (int i = 0; i < lines.Count; i++)
            {
                int pen = 0;
                char previous = '\0';
                foreach (char c in lines[i])
                {
                    if (previous != '\0')
                        pen += _font.GetKerningValue(previous, c);
                    RenderedGlyph glyph = _font.RenderGlyph(c);
                    Blit(glyph, pixels, width, height, pen, i * lineHeight);
                    pen += glyph.GlyphDimension.Width;
                    previous = c;
                }
            }

            _texture = GraphicsDevice.CreateTexture<Texture2D>(SurfaceFormat.Rgba8888, width, height, true);
            GCHandle pin = GCHandle.Alloc(pixels, GCHandleType.Pinned);
            try
            {
                _texture.SetData(pin.AddrOfPinnedObject());
            }
            finally
            {
                pin.Free();
            }
            _renderer.Texture = _texture;
            _renderer.SourceFrame = new Rectangle(0, 0, width, height);
        }

        private static void Blit(RenderedGlyph glyph, byte[] pixels, int width, int height, int x, int y)
        {
            if (glyph.BitmapBuffer == IntPtr.Zero)
                return;
            int stride = glyph.BitmapSize.Width;
            byte[] row = new byte[stride];
            for (int r = 0; r < glyph.GlyphSize.Height; r++)
            {
                int py = y + glyph.GlyphOffset.Y + r;
                if (py < 0 || py >= height)
                    continue;
                Marshal.Copy(glyph.BitmapBuffer + r * stride, row, 0, stride);
                for (int c = 0; c < glyph.GlyphSize.Width && c < stride; c++)
                {
                    int px = x + glyph.GlyphOffset.X + c;
                    if (px < 0 || px >= width)
                        continue;
                    int i = (py * width + px) * 4;
                    byte a = Math.Max(pixels[i + 3], row[c]);
                    pixels[i] = pixels[i + 1] = pixels[i + 2] = pixels[i + 3] = a;
                }
            }
        }

        private int Measure(string line)
        {
            int pen = 0;
            char previous = '\0';
            foreach (char c in line)
            {
                if (previous != '\0')
                    pen += _font.GetKerningValue(previous, c);
                RenderedGlyph glyph = _font.RenderGlyph(c);
                pen += glyph.GlyphDimension.Width;
                previous = c;
            }
            return pen;
        }

        private List<string> BreakLines(string text)
        {
            var lines = new List<string>();
            foreach (string paragraph in text.Split('\n'))
            {
                if (WrapWidth <= 0)
                {
                    lines.Add(paragraph);
                    continue;
                }
                string line = null;
                foreach (string word in paragraph.Split(' '))
                {
                    string candidate = line == null ? word : line + " " + word;
                    if (line != null && Measure(candidate) > WrapWidth)
                    {
                        lines.Add(line);
                        line = word;
                    }
                    else
                    {
                        line = candidate;
                    }
                }
                lines.Add(line ?? string.Empty);
            }
            return lines;
        }
    }
}
