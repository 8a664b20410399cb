/*
 * Holds one line of text and caches the render parameters that the shared glyph context builds for
 * it. The cache is rebuilt lazily after the text changes or the context raises Changed.
 */
using System;

namespace Evtero.Graphics
{
    public class TextLine
    {
        private readonly GlyphMapRenderContext _glyphMapContext;

        private TextRenderParameters     _renderParameters;
        private bool                     _invalid;
        internal string                  _text;

        public TextLine(GlyphMapRenderContext glyphMapContext) : this(glyphMapContext, null) { }
        public TextLine(GlyphMapRenderContext glyphMapContext, string text)
        {
            _glyphMapContext    = glyphMapContext;

            var weakCallback = WeakEventHandler.Make(_glyphMapContext, this, c => c.Invalidate(), (s, e) => s.Changed -= e);
            _glyphMapContext.Changed += weakCallback;

            _text               = text;
            // Starts invalid so that the first GetRenderParameters call builds the parameters.
            _invalid            = true;
        }

        public TextRenderParameters GetRenderParameters()
        {
            if (_invalid)
            {
                _renderParameters  = _glyphMapContext.GetRenderParameters(_text);
                _invalid           = false;
            }

            return _renderParameters;
        }

        public string Text
        {
            get { return _text; }
            // Only a real change of text flags a rebuild; string.Equals also treats two nulls as
            // equal.
            set { if (!string.Equals(_text, value)) { _text = value; _invalid = true; } }
        }

        private void Invalidate()
        {
            _invalid = true;
        }
    }
}
