namespace Evtero.Content
{
	/// <summary>
	/// A color as 0..255 components under "r", "g", "b" and "a"; opaque when "a" is not given.
	/// </summary>
	public class ColorDescription
	{
		[JSON.JSONValue(Name="r")]
		public int R;

		[JSON.JSONValue(Name="g")]
		public int G;

		[JSON.JSONValue(Name="b")]
		public int B;

		[JSON.JSONValue(Name="a")]
		public int A = 255;

		public Color ToColor()
		{
			return new Color(R, G, B, A);
		}
	}
}
