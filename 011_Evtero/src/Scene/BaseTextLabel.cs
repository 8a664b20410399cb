/*
 * Abstract label that renders one line of text through a TextLineRenderer. It shows either a
 * string (Text) or an integer (Num), each passed through a composite Format string, "{0}" by
 * default, in a reused StringBuilder before reaching the renderer. _numMode records which of the
 * two was set last, so a new Format reformats the right value. Text changes raise TextChanging
 * with the old and new strings. Unloading graphics must happen on the game thread unless the game
 * is already disposed, and disposing releases the glyph render context.
 */
using System;
using System.Text;
using System.Threading;
using Evtero.Graphics;

namespace Evtero.Scene
{
    public abstract class BaseTextLabel : SceneObject
    {
        private readonly StringBuilder _stringBuilder;
        private readonly GlyphMapRenderContext _context;
        private readonly TextLineRenderer _textLineRenderer;
        /// <summary>
        /// True after Num is set and false after Text is set; it selects the value that Format
        /// re-applies.
        /// </summary>
        private bool _numMode;
        private int _num;
        /// <summary>
        /// Composite format with a single {0} slot. For example, "Score: {0}" with Num 42 renders
        /// "Score: 42".
        /// </summary>
        private string _format;
        private string _text;

        /// <summary>
        /// invoked after the text has been changed.
        /// </summary>
        public event Action<string, string> TextChanging;

        protected override void RegisterProperties(PropertyMap map)
        {
            // Most properties forward straight to the renderer, and the last argument is the
            // registered default.
            map.Register<BaseTextLabel, int>(
                "Spacing",
                (o, v) => o._textLineRenderer.Spacing = v,
                o => o._textLineRenderer.Spacing,
                0);
            map.Register<BaseTextLabel, bool>(
                "Clip", 
                (o, v) => o._textLineRenderer.Clip = v,
                o => o._textLineRenderer.Clip,
                false);
            map.Register<BaseTextLabel, bool>(
                "UseKerning", 
                (o, v) => o._textLineRenderer.UseKerning = v, 
                o => o._textLineRenderer.UseKerning, 
                false);
            map.Register<BaseTextLabel, bool>(
                "UseAdvance", 
                (o, v) => o._textLineRenderer.UseAdvance = v, 
                o => o._textLineRenderer.UseAdvance, 
                false);
            map.Register<BaseTextLabel, DimensionSource>(
                "DimensionSource",
                (o, v) => o._textLineRenderer.DimensionSource = v,
                o => o._textLineRenderer.DimensionSource,
                DimensionSource.Frame);
            map.Register<BaseTextLabel, DimensionSourceScale>(
                "DimensionSourceScale",
                (o, v) => o._textLineRenderer.DimensionSourceScale = v,
                o => o._textLineRenderer.DimensionSourceScale,
                DimensionSourceScale.Both);
            map.Register<BaseTextLabel, string>(
                "FontName",
                (o, v) => o.FontName = v,
                o => o.FontName,
                null);
            map.Register<BaseTextLabel, HAlignment>(
                "HAlignment",
                (o, v) => o._textLineRenderer.HorizontalAlignment = v,
                o => o._textLineRenderer.HorizontalAlignment,
                HAlignment.None);
            map.Register<BaseTextLabel, VAlignment>(
                "VAlignment",
                (o, v) => o._textLineRenderer.VerticalAlignment = v,
                o => o._textLineRenderer.VerticalAlignment,
                VAlignment.None);
            map.Register<BaseTextLabel, string>(
                "Text",
                (o, v) => o.Text = v,
                o => o.Text,
                null);
            map.Register<BaseTextLabel, int>(
                "Num",
                (o, v) => o.Num = v,
                o => o.Num,
                0);
            map.Register<BaseTextLabel, string>(
                "Format",
                (o, v) => o.Format = v,
                o => o.Format,
                null);

            base.RegisterProperties(map);
        }

        protected BaseTextLabel()
        {

        }

        /// <summary>
        /// Runs the other constructor first, so the renderer exists before FontName is stored.
        /// </summary>
        protected BaseTextLabel(Game game, Content.IContentManager manager, String fontName)
            : this(game, manager)
        {
            FontName = fontName;
        }

        protected BaseTextLabel(Game game, Content.IContentManager manager)
            : base(game, manager)
        {
            _context = new GlyphMapRenderContext();
            _textLineRenderer = new TextLineRenderer(_context);
            // Matches the default registered for DimensionSource.
            _textLineRenderer.DimensionSource = DimensionSource.Frame;
            _numMode = false;
            _format = "{0}";
            _stringBuilder = new StringBuilder();
        }

        public int Num
        {
            get
            {
                return _num;
            }
            set
            {
                // Reformats when switching out of text mode even if the value is unchanged. For
                // example, after Num 5 and then Text "hi", setting Num to 5 again renders "5".
                // _text is kept, and TextChanging is not raised.
                if (!_numMode || _num != value)
                {
                    _numMode = true;
                    _num = value;

                    _stringBuilder.Clear();
                    _stringBuilder.AppendFormat(_format, _num);
                    _textLineRenderer.Text = _stringBuilder.ToString();
                }
            }
        }

        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                // The mirror rule of Num: switching back from number mode always reformats and
                // raises the event. string.Equals also treats two nulls as equal.
                if (_numMode || !string.Equals(_text, value))
                {
                    _numMode = false;
                    string oldText = _text;
                    _text = value;
                    OnTextChanged(oldText, _text);
                }
            }
        }

        public string Format
        {
            get
            {
                return _format;
            }
            set
            {
                // Reformats at once with whichever value is current. For example, Text "abc" with
                // "[{0}]" renders "[abc]". AppendFormat throws on a null format, or on one such as
                // "{1}" because only one argument is supplied.
                _format = value;
                _stringBuilder.Clear();
                if (_numMode)
                {
                    _stringBuilder.AppendFormat(_format, _num);
                }
                else
                {
                    _stringBuilder.AppendFormat(_format, _text);
                }

                _textLineRenderer.Text = _stringBuilder.ToString();
            }
        }

        /// <summary>
        /// The name of the texture glyph map.
        /// </summary>
        public String FontName { get; set; }

        /// <summary>
        /// gets the text line renderer
        /// </summary>
        public TextLineRenderer TextLineRenderer
        {
            get
            {
                return _textLineRenderer;
            }
        }

        /// <summary>
        /// Overrides should call this base method to keep the renderer text and the event in step.
        /// A null text formats as an empty argument.
        /// </summary>
        protected virtual void OnTextChanged(string oldText, string text)
        {
            _stringBuilder.Clear();
            _stringBuilder.AppendFormat(_format, text);
            _textLineRenderer.Text = _stringBuilder.ToString();

            // The event fires after the renderer already holds the new formatted text.
            if (TextChanging != null)
            {
                TextChanging(oldText, text);
            }
        }

        protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
        {
            return _textLineRenderer.Draw(
                renderParams.worldPosition,
                renderParams.origin,
                renderParams.worldTransform,
                renderParams.worldColor,
                renderParams.size,
                manager);
        }

        protected override void UnloadComponentGfxContent()
        {
            // Throws unless the caller is on the game thread or the game is already disposed.
            if (Game.Platform.GameThreadEnvironment.ManagedThreadID != Thread.CurrentThread.ManagedThreadId &&
                !Game.IsDisposed)
            {
                throw new InvalidOperationException("Unload gfx content from non Game Thread");
            }
            _textLineRenderer.GlyphMap = null;

            base.UnloadComponentGfxContent();
        }

        protected override void Dispose(bool disposing)
        {
            // The base class is disposed first, and the render context is released only on an
            // explicit dispose.
            base.Dispose(disposing);
            if (disposing)
            {
                _context.Dispose();
            }
        }
    }
}
