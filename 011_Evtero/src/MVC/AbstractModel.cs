using System;

namespace Evtero.MVC
{
	/// <summary>
	/// Represents models: a table of data items that views show and that tells them of its changes.
	/// </summary>
	public abstract class AbstractModel
	{
		public abstract int RowsCount { get; }

		public abstract int ColumnsCount { get; }

		/// <summary>
		/// Fired with the first row and the number of rows inserted; the other events likewise.
		/// </summary>
		public event Action<int, int> RowsInserted;

		public event Action<int, int> RowsRemoved;

		public event Action<int, int> ColumnsInserted;

		public event Action<int, int> ColumnsRemoved;

		/// <summary>
		/// Fired with the top left and the bottom right index of the items changed.
		/// </summary>
		public event Action<Index, Index> DataChanged;

		/// <summary>
		/// The index of the item; null when there is no such row or column.
		/// </summary>
		public virtual Index Index(int row, int column)
		{
			if (row < 0 || column < 0 || row >= RowsCount || column >= ColumnsCount)
				return null;
			return new Index(this, row, column);
		}

		public abstract object Data(Index index);

		/// <summary>
		/// The type of the item's data, which a binding measures and shows it by; null for no data.
		/// </summary>
		public virtual Type TypeRole(Index index)
		{
			var data = Data(index);
			return data != null ? data.GetType() : null;
		}

		protected void OnRowsInserted(int startRow, int count)
		{
			if (RowsInserted != null)
				RowsInserted(startRow, count);
		}

		protected void OnRowsRemoved(int startRow, int count)
		{
			if (RowsRemoved != null)
				RowsRemoved(startRow, count);
		}

		protected void OnColumnsInserted(int startColumn, int count)
		{
			if (ColumnsInserted != null)
				ColumnsInserted(startColumn, count);
		}

		protected void OnColumnsRemoved(int startColumn, int count)
		{
			if (ColumnsRemoved != null)
				ColumnsRemoved(startColumn, count);
		}

		protected void OnDataChanged(Index topLeft, Index bottomRight)
		{
			if (DataChanged != null)
				DataChanged(topLeft, bottomRight);
		}
	}
}
