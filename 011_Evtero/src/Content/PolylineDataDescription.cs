/*
 * JSON types for a polyline: a points array whose items each pair an integer x, y point with a
 * colour.
 */
using Evtero.JSON;

namespace Evtero.Content
{
	public class PointDescription
	{
		[JSONValue(Name="x")]
		public int X;

		[JSONValue(Name="y")]
		public int Y;
	}

	public class PolylineDataDescription
	{
		[JSONValue(Name="points", Type=JSONType.Array)]
		public PolylineItemDescription[] Points;
	}

	public class PolylineItemDescription
	{
		[JSONValue(Name="point")]
		public PointDescription Point;

		[JSONValue(Name="color")]
		public ColorDescription Color;
	}
}
