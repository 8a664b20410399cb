/*
 * Abstract base for glyph maps: subclasses supply a texture, line metrics, per-character glyphs
 * and kerning, while the protected DoChange raises Changed for subscribers.
 */
namespace Evtero.Graphics
{
	public abstract class AbstractGlyphMap : GraphicsResource
	{
		public event System.Action Changed;

		protected void DoChange()
		{
			// With no subscribers the event is null, so this check skips the call.
			if (Changed != null)
			{
				Changed.Invoke();
			}
		}

		public abstract Glyph[] WarmUp(string text);

		public abstract bool ContainsGlyphs(string text);

		public abstract Texture2D Texture { get; }

		public abstract int LineHeight { get; }

		public abstract int BaseOffset { get; }

		public abstract Glyph this[char index] { get; }

		public abstract int GetKerningValue(int first, int second);

		protected AbstractGlyphMap(IGraphicsDevice device) : base(device)
		{
		}
	}
}
