namespace Evtero.Graphics
{
	/// <summary>
	/// A vertex of a polyline and the color of the line at it.
	/// </summary>
	public class PolylineDataItem
	{
		public PolylineDataItem(Vector2D point) : this(point, Color.White)
		{
		}

		public PolylineDataItem(Vector2D point, Color color)
		{
			Point = point;
			Color = color;
		}

		public Vector2D Point { get; set; }

		public Color Color { get; set; }
	}
}
