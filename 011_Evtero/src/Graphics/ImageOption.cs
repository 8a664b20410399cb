namespace Evtero.Graphics
{
	/// <summary>
	/// How to decode an image: at its own size, or with Scale resized to OutWidth x OutHeight.
	/// </summary>
	public class ImageOption
	{
		/// <summary>
		/// Decoding at the image's own size.
		/// </summary>
		public static readonly ImageOption DefaultImageOption = new ImageOption();

		public int OutWidth { get; set; }

		public int OutHeight { get; set; }

		public bool Scale { get; set; }
	}
}
