namespace Evtero.Graphics
{
	/// <summary>
	/// Pixels on the graphics device, drawn through the device's texture slots.
	/// </summary>
	public abstract class Texture : GraphicsResource
	{
		private readonly SurfaceFormat _format;
		private readonly int _width;
		private readonly int _height;
		private readonly bool _premultipliedAlpha;

		protected Texture(IGraphicsDevice device, SurfaceFormat format, int width, int height, bool premultipliedAlpha)
			:base(device)
		{
			_format = format;
			_width = width;
			_height = height;
			_premultipliedAlpha = premultipliedAlpha;
		}

		public SurfaceFormat Format
		{
			get { return _format; }
		}

		public int Width
		{
			get { return _width; }
		}

		public int Height
		{
			get { return _height; }
		}

		/// <summary>
		/// True when the colors are already multiplied by alpha.
		/// </summary>
		public bool PremultipliedAlpha
		{
			get { return _premultipliedAlpha; }
		}
	}
}
