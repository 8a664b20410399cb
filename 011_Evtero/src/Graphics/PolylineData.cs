using System.Collections.Generic;

namespace Evtero.Graphics
{
	/// <summary>
	/// The vertices of one polyline, in order.
	/// </summary>
	public class PolylineData
	{
		private readonly List<PolylineDataItem> _items;

		public PolylineData()
		{
			_items = new List<PolylineDataItem>();
		}

		public PolylineDataItem this[int index]
		{
			get { return _items[index]; }
		}

		public int Count
		{
			get { return _items.Count; }
		}

		public void Add(PolylineDataItem item)
		{
			_items.Add(item);
		}

		public void Insert(int index, PolylineDataItem item)
		{
			_items.Insert(index, item);
		}

		/// <summary>
		/// A copy with copies of the vertices, so changing it leaves this one as it is.
		/// </summary>
		public PolylineData Clone()
		{
			var clone = new PolylineData();
			foreach (var item in _items)
				clone._items.Add(new PolylineDataItem(item.Point, item.Color));
			return clone;
		}
	}
}
