namespace Evtero.Graphics
{
	/// <summary>
	/// One value of a vertex: what it is for, how it is stored, and its byte offset in the vertex.
	/// </summary>
	public struct VertexElement
	{
		public int Offset;
		public VertexFormat Format;
		public VertexUsage Usage;

		public VertexElement(int offset, VertexFormat format, VertexUsage usage)
		{
			Offset = offset;
			Format = format;
			Usage = usage;
		}
	}
}
