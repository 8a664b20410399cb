/*
 * Integer width and height read from JSON keys w and h.
 */
namespace Evtero.Content
{
	public class SizeDescription
	{
		[JSON.JSONValue(Name="w")]
		public int Width;

		[JSON.JSONValue(Name="h")]
		public int Height;
	}
}
