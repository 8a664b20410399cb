using System;

namespace Evtero.MVC
{
	/// <summary>
	/// Represents data view bindings, which are responsible for providing access to the
	/// data available through the <see cref="IDataView{T}"/> interface and for modifying this
	/// data, if possible.
	/// </summary>
	/// <remarks>
	/// This interface comprises a mechanism for the data access and modification, but it does
	/// not provide actual visual item management. The latter is defined by the <see cref="IScrollItem"/> 
	/// interface.
	/// </remarks>
	public interface IDataViewBinding : IDisposable
	{
		/// <summary>
		/// Fired when the size of the specified item is changed.
		/// </summary>
		event Action<IScrollItem, Size> ItemSizeChanged;

		/// <summary>
		/// Creates the visual item context for the specified index with the optional
		/// associated data item.
		/// </summary>
		/// <param name="index">Index to create the visual item context for.</param>
		/// <param name="data">Data associated with the index or <c>null</c> if the
		/// associated data item is not available or should be known to the method
		/// callee.</param>
		ScrollItemContext CreateItemContext(Index index, object data);

		/// <summary>
		/// Updates the specified role with the specified data for the given visual item.
		/// </summary>
		/// <param name="index">Index which is going to be updated.</param>
		/// <param name="so">An <see cref="IScrollItem"/> object, which is associated with
		/// the specified index, must not be <c>null</c>.</param>
		/// <param name="data">Data object to be set to the specified role for the
		/// given <paramref name="so"/> object.</param>
		/// <param name="role">Role to be updated with the <paramref name="data"/> object.</param>
		/// <returns><c>true</c> if data is successfully asserted, or <c>false</c> if
		/// the same <paramref name="so"/> visual item is now cached for the specified
		/// <paramref name="index"/> object. In the latter case, the specified item
		/// should refresh itself with the most recent <paramref name="data"/> object.</returns>
		bool SetData(Index index, IScrollItem so, object data, int role = 0);

		/// <summary>
		/// Caches the visual item context for the future use.
		/// </summary>
		/// <param name="so">Scroll item context to be cached.</param>
		void CacheItemContext(ScrollItemContext so);

		/// <summary>
		/// Gets the item size hint, that is the expected size of the item with the
		/// specified <see cref="Index"/> if its data is described by the specified
		/// <see cref="System.Type"/>.
		/// </summary>
		/// <param name="index">Index to find the item size hint for.</param>
		/// <param name="dataType">Type of the data (actual data stored for the item
		/// at the specified <paramref name="index"/> may be of different type).</param>
		Size SizeHint(Index index, Type dataType);
	}
}
