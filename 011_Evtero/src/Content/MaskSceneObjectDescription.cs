/*
 * Placeholder description that adds a textured mask with its own size, position, scale, origin,
 * rotation, skew and source frame. The constructor pre-creates every nested description, so none
 * is null unless the reader replaces it.
 */
using Evtero.Graphics;

namespace Evtero.Content
{
	public class MaskSceneObjectDescription : PlaceHolderDescription
	{
		[JSON.JSONValue(Name="maskSize")]
		public SizeDescription MaskSize;
		
		[JSON.JSONValue(Name="maskPosition")]
		public Vector2DDescription MaskPosition;

		[JSON.JSONValue(Name="maskScale")]
		public Vector2DDescription MaskScale;

		[JSON.JSONValue(Name="maskOrigin")]
		public Vector2DDescription MaskOrigin;

		[JSON.JSONValue(Name="maskRotate")]
		public float MaskAngle;

		[JSON.JSONValue(Name="maskSkew")]
		public Vector2DDescription MaskSkew;
		
		[JSON.JSONValue(Name="textureName")]
		public string TextureName;

		[JSON.JSONValue(Name="maskSourceFrame")]
		public RectangleDescription MaskSourceFrame;

		public MaskSceneObjectDescription()
		{
			MaskPosition = new Vector2DDescription();
			MaskOrigin = new Vector2DDescription();
			MaskSize = new SizeDescription();
			// Scale alone starts at (1, 1); the others use parameterless constructors.
			MaskScale = new Vector2DDescription(1.0f, 1.0f);
			MaskSourceFrame = new RectangleDescription();
			MaskSkew = new Vector2DDescription();
		}
	}
}
