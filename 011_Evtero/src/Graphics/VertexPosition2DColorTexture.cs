using System.Runtime.InteropServices;

namespace Evtero.Graphics
{
	/// <summary>
	/// The sprite vertex: a 2D position, a color and a texture coordinate.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct VertexPosition2DColorTexture : IVertex
	{
		public Vector2D Position;
		public Color Color;
		public Vector2D TextureCoordinate;

		public static readonly VertexDescription Description = new VertexDescription(20,
			new VertexElement(0, VertexFormat.Vector2D, VertexUsage.Position),
			new VertexElement(8, VertexFormat.Color, VertexUsage.Color),
			new VertexElement(12, VertexFormat.Vector2D, VertexUsage.TextureCoordinate));

		public VertexPosition2DColorTexture(Vector2D position, Color color, Vector2D textureCoordinate)
		{
			Position = position;
			Color = color;
			TextureCoordinate = textureCoordinate;
		}

		public VertexDescription GetDescription()
		{
			return Description;
		}
	}
}
