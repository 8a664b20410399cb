using System.Collections.Generic;

namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents the sizes of a series of rows or columns laid end to end, each with a resize
	/// mode; an element never given a size or mode takes the defaults.
	/// </summary>
	public class SeriesInfo
	{
		readonly List<int?> sizes = new List<int?>();
		readonly List<ResizeMode?> modes = new List<ResizeMode?>();

		public int DefaultSize { get; set; }

		public ResizeMode DefaultResizeMode { get; set; }

		/// <summary>
		/// Growing adds elements with the defaults at the end; shrinking drops the last ones.
		/// </summary>
		public int Count
		{
			get { return sizes.Count; }
			set
			{
				if (value < sizes.Count)
				{
					sizes.RemoveRange(value, sizes.Count - value);
					modes.RemoveRange(value, modes.Count - value);
				}
				else
				{
					Insert(sizes.Count, value - sizes.Count);
				}
			}
		}

		/// <summary>
		/// The default size for an element past the end.
		/// </summary>
		public int GetSize(int index)
		{
			return index >= 0 && index < sizes.Count ? sizes[index] ?? DefaultSize : DefaultSize;
		}

		public void SetSize(int index, int size)
		{
			if (index >= 0 && index < sizes.Count)
				sizes[index] = size;
		}

		public ResizeMode GetResizeMode(int index)
		{
			return index >= 0 && index < modes.Count ? modes[index] ?? DefaultResizeMode : DefaultResizeMode;
		}

		public void SetResizeMode(int index, ResizeMode mode)
		{
			if (index >= 0 && index < modes.Count)
				modes[index] = mode;
		}

		/// <summary>
		/// Inserts count elements with the defaults before index.
		/// </summary>
		public void Insert(int index, int count)
		{
			for (int i = 0; i < count; i++)
			{
				sizes.Insert(index, null);
				modes.Insert(index, null);
			}
		}

		public void Remove(int index, int count)
		{
			count = System.Math.Min(count, sizes.Count - index);
			if (index >= 0 && count > 0)
			{
				sizes.RemoveRange(index, count);
				modes.RemoveRange(index, count);
			}
		}

		public void Clear()
		{
			sizes.Clear();
			modes.Clear();
		}

		/// <summary>
		/// Where the element starts: the sum of the sizes before it.
		/// </summary>
		public int Offset(int index)
		{
			int offset = 0;
			for (int i = 0; i < index; i++)
				offset += GetSize(i);
			return offset;
		}

		/// <summary>
		/// The sum of all sizes.
		/// </summary>
		public int Length()
		{
			return Offset(sizes.Count);
		}

		/// <summary>
		/// The element that holds the position: -1 before the first, Count past the last.
		/// </summary>
		public int Element(int position)
		{
			if (position < 0)
				return -1;
			int offset = 0;
			for (int i = 0; i < sizes.Count; i++)
			{
				offset += GetSize(i);
				if (position < offset)
					return i;
			}
			return sizes.Count;
		}
	}
}
