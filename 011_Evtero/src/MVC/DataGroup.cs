using System.Collections.Generic;

namespace Evtero.MVC
{
	/// <summary>
	/// Represents a group of items that a view keeps within the span from LeftTop to RightBottom.
	/// The view fills the visual rectangles, IndicesVisualRect in the order of Indices.
	/// </summary>
	public class DataGroup
	{
		public DataGroup(Index leftTop, Index rightBottom)
		{
			LeftTop = leftTop;
			RightBottom = rightBottom;
			Indices = new List<Index>();
			IndicesVisualRect = new List<RectangleF>();
		}

		public Index LeftTop { get; private set; }

		public Index RightBottom { get; private set; }

		public List<Index> Indices { get; private set; }

		public List<RectangleF> IndicesVisualRect { get; private set; }

		public RectangleF LeftTopVisualRect { get; set; }

		public RectangleF RightBottomVisualRect { get; set; }
	}
}
