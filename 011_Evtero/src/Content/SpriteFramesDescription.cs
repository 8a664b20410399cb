/*
 * JSON layout of a sprite sheet: the meta:image texture name plus a frames collection. Each frame
 * needs a source rectangle, an offset and a size, and may add a nine-patch rectangle.
 */
namespace Evtero.Content
{
	public class SpriteFrameDescription
	{
		[JSON.JSONValue(Name="frame", IsRequired=true)]
		public RectangleDescription SourceRectangle;
		
		[JSON.JSONValue(Name="spriteSourceSize", IsRequired=true)]
		public PointDescription Offset;

		[JSON.JSONValue(Name="sourceSize", IsRequired=true)]
		public SizeDescription Dimension;

		[JSON.JSONValue(Name="ninePatch", IsRequired=false)]
		public RectangleDescription NinePatch;

		[JSON.JSONKey]
		public string Name;

		public SpriteFrameDescription()
		{
			// Only the optional nine-patch is pre-created, so it starts non-null even when the
			// reader does not set it.
			NinePatch = new RectangleDescription();
		}
	}

	public class SpriteFramesDescription
	{
		[JSON.JSONValue(Name="meta:image", IsRequired=true)]
		public string TextureName;

		[JSON.JSONValue(Name="frames", IsRequired=true)]
		public SpriteFrameDescription[] SpriteFrames;
	}
}
