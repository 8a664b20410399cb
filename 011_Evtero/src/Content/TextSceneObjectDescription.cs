/*
 * Placeholder description for text: a font name, the text, alignments, clipping and a dimension
 * source. Defaults are left, top, Frame and no clipping. Clip and DimensionSource are properties;
 * the rest are fields.
 */
using Evtero.Graphics;

namespace Evtero.Content
{
	public class TextSceneObjectDescription : PlaceHolderDescription
	{
		[JSON.JSONValue(Name="font")]
		public string FontName;

		[JSON.JSONValue(Name="text")]
		public string Text;

		[JSON.JSONValue(Name="horizontalAlignment")]
		public HAlignment HorizontalAlignment;

		[JSON.JSONValue(Name="verticalAlignment")]
		public VAlignment VerticalAlignment;

		[JSON.JSONValue(Name="clip")]
		public bool Clip
		{
			get;
			set;
		}

		[JSON.JSONValue(Name="dimensionSource")]
		public DimensionSource DimensionSource
		{
			get;
			set;
		}

		public TextSceneObjectDescription()
		{
			HorizontalAlignment = HAlignment.Left;
			VerticalAlignment = VAlignment.Top;
			DimensionSource = DimensionSource.Frame;
			Clip = false;
		}
	}
}
