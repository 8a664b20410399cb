using System;
using System.Collections.Generic;

namespace Evtero.MVC
{
	/// <summary>
	/// Represents data view bindings that reuse the visual items a view gives back: a cached item
	/// is handed out again before a new one is made.
	/// </summary>
	public abstract class DataViewBinding : IDataViewBinding
	{
		readonly Stack<ScrollItemContext> cache = new Stack<ScrollItemContext>();

		public event Action<IScrollItem, Size> ItemSizeChanged;

		/// <summary>
		/// Makes a new visual item for the index.
		/// </summary>
		protected abstract IScrollItem CreateItem(Index index, object data);

		public abstract bool SetData(Index index, IScrollItem so, object data, int role = 0);

		public ScrollItemContext CreateItemContext(Index index, object data)
		{
			var context = cache.Count > 0 ? cache.Pop() : new ScrollItemContext(CreateItem(index, data));
			context.Index = index;
			return context;
		}

		public void CacheItemContext(ScrollItemContext so)
		{
			so.Index = null;
			cache.Push(so);
		}

		/// <summary>
		/// Size.Empty, for the view's default size, unless a binding knows better.
		/// </summary>
		public virtual Size SizeHint(Index index, Type dataType)
		{
			return Size.Empty;
		}

		protected void OnItemSizeChanged(IScrollItem item, Size size)
		{
			if (ItemSizeChanged != null)
				ItemSizeChanged(item, size);
		}

		/// <summary>
		/// Disposes the cached items.
		/// </summary>
		public virtual void Dispose()
		{
			while (cache.Count > 0)
				cache.Pop().Item.Dispose();
		}
	}
}
