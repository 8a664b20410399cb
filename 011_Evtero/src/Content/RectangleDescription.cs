/*
 * Integer rectangle read from JSON keys x, y, w and h.
 */
namespace Evtero.Content
{
	public class RectangleDescription
	{
		[JSON.JSONValue(Name="x")]
		public int X;

		[JSON.JSONValue(Name="y")]
		public int Y;

		[JSON.JSONValue(Name="w")]
		public int Width;

		[JSON.JSONValue(Name="h")]
		public int Height;
	}
}
