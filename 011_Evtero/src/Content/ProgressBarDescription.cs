/*
 * Widget description naming a sprite, a font and a format string, with integer min, max and value
 * that stay 0 when unset.
 */
namespace Evtero.Content
{
	public class ProgressBarDescription : WidgetDescription
	{
		[JSON.JSONValue(Name="sprite")]
		public string SpriteName;

		[JSON.JSONValue(Name="font")]
		public string FontName;

		[JSON.JSONValue(Name="format")]
		public string Format;

		[JSON.JSONValue(Name="min")]
		public int Min;

		[JSON.JSONValue(Name="max")]
		public int Max;

		[JSON.JSONValue(Name="value")]
		public int Value;
	}
}
