using System;

namespace Evtero.Graphics
{
	/// <summary>
	/// A line of the given width through the points of its data, made of one quad a segment; the
	/// segments meet at mitred corners, and a closed line also joins its last point to its first.
	/// A segment has the color of the item it starts at. The texture lies along the line: X from
	/// 0 at the first point to 1 at the last, Y from 0 on the left edge to 1 on the right.
	/// </summary>
	public class Polyline
	{
		private readonly VertexPosition2DColorTexture[] _vertices;

		public Polyline(PolylineData data, float width)
			: this(data, width, false)
		{
		}

		public Polyline(PolylineData data, float width, bool isClosed)
		{
			Width = width;
			int points = data.Count;
			int segments = points < 2 ? 0 : (isClosed ? points : points - 1);
			_vertices = new VertexPosition2DColorTexture[segments * 6];
			if (segments == 0)
				return;

			// Each segment's normal, pointing to its left, and where along the line it starts.
			var normals = new Vector2D[segments];
			var distances = new float[segments + 1];
			for (int i = 0; i < segments; i++)
			{
				Vector2D d = data[(i + 1) % points].Point - data[i].Point;
				float length = (float)Math.Sqrt(d.X * d.X + d.Y * d.Y);
				normals[i] = length > 0f ? new Vector2D(d.Y / length, -d.X / length) : (i > 0 ? normals[i - 1] : Vector2D.Zero);
				distances[i + 1] = distances[i] + length;
			}
			float total = distances[segments] > 0f ? distances[segments] : 1f;

			float half = width / 2f;
			for (int i = 0; i < segments; i++)
			{
				Vector2D start = data[i].Point;
				Vector2D end = data[(i + 1) % points].Point;
				bool hasPrevious = isClosed || i > 0;
				bool hasNext = isClosed || i < segments - 1;
				Vector2D startOffset = Miter(hasPrevious ? normals[(i + segments - 1) % segments] : normals[i], normals[i]) * half;
				Vector2D endOffset = Miter(normals[i], hasNext ? normals[(i + 1) % segments] : normals[i]) * half;
				float u0 = distances[i] / total;
				float u1 = distances[i + 1] / total;
				Color color = data[i].Color;

				var a = new VertexPosition2DColorTexture(start + startOffset, color, new Vector2D(u0, 0f));
				var b = new VertexPosition2DColorTexture(end + endOffset, color, new Vector2D(u1, 0f));
				var c = new VertexPosition2DColorTexture(start - startOffset, color, new Vector2D(u0, 1f));
				var e = new VertexPosition2DColorTexture(end - endOffset, color, new Vector2D(u1, 1f));
				int v = i * 6;
				_vertices[v] = a;
				_vertices[v + 1] = b;
				_vertices[v + 2] = c;
				_vertices[v + 3] = b;
				_vertices[v + 4] = e;
				_vertices[v + 5] = c;
			}
		}

		public float Width { get; private set; }

		/// <summary>
		/// The triangles of the line, in the space of its points.
		/// </summary>
		public VertexPosition2DColorTexture[] Vertices
		{
			get { return _vertices; }
		}

		/// <summary>
		/// The corner offset, for a half width of 1, between segments of these normals; a corner
		/// turning back on itself (or nearly) gets the second segment's plain normal.
		/// </summary>
		private static Vector2D Miter(Vector2D n0, Vector2D n1)
		{
			Vector2D sum = n0 + n1;
			float dot = (sum.X * n1.X + sum.Y * n1.Y) / 2f;
			return dot < 0.25f ? n1 : sum / (2f * dot);
		}
	}
}
