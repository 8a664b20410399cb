namespace Evtero.Graphics
{
	/// <summary>
	/// Draws a polyline with a texture, the line's points taken in the space of the object that
	/// draws it (so the size is not needed); no polyline or no texture draws nothing.
	/// </summary>
	public class PolylineRender
	{
		public Texture2D Texture { get; set; }

		public Polyline Polyline { get; set; }

		public bool Draw(Vector2D position, Vector2D origin, Matrix2D transform, Color color, Size size,
			ISpriteBatchDrawer spriteBatch)
		{
			if (Polyline == null)
				return false;
			var vertices = Polyline.Vertices;
			return spriteBatch.Draw(Texture, position, vertices, vertices.Length, origin, transform, color);
		}
	}
}
