/*
 * Sprite description that adds alignments, which the constructor leaves at their enum zero values.
 */
using Evtero.Graphics;

namespace Evtero.Content
{
	public class TileDescription : SpriteSceneObjectDescription
	{
		[JSON.JSONValue(Name="horizontalAlignment")]
		public HAlignment HorizontalAlignment;

		[JSON.JSONValue(Name="verticalAlignment")]
		public VAlignment VerticalAlignment;

		public TileDescription()
		{
		}
	}
}
