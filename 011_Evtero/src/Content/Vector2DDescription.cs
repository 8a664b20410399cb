namespace Evtero.Content
{
	public class Vector2DDescription
	{
		[JSON.JSONValue(Name="x")]
		public float X;

		[JSON.JSONValue(Name="y")]
		public float Y;

		public Vector2DDescription()
		{
		}

		public Vector2DDescription(float x, float y)
		{
			X = x;
			Y = y;
		}
	}
}
