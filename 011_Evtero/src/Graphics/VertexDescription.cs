namespace Evtero.Graphics
{
	/// <summary>
	/// The layout of a vertex type: its elements and its size in bytes (the stride between
	/// vertices).
	/// </summary>
	public class VertexDescription
	{
		private readonly int _stride;
		private readonly VertexElement[] _elements;

		public VertexDescription(int stride, params VertexElement[] elements)
		{
			_stride = stride;
			_elements = elements;
		}

		public int Stride
		{
			get { return _stride; }
		}

		public VertexElement[] Elements
		{
			get { return _elements; }
		}
	}
}
