namespace Evtero.MVC
{
	/// <summary>
	/// Represents table models whose rows can be removed, and that can tell views to reload.
	/// </summary>
	public abstract class AbstractTableModel : AbstractModel
	{
		/// <summary>
		/// Removes the rows from the data; returns whether they were removed.
		/// </summary>
		protected virtual bool DoRemoveRows(int startRow, int count)
		{
			return false;
		}

		public bool RemoveRows(int startRow, int count)
		{
			if (count <= 0 || !DoRemoveRows(startRow, count))
				return false;
			OnRowsRemoved(startRow, count);
			return true;
		}

		public bool RemoveRow(int row)
		{
			return RemoveRows(row, 1);
		}

		/// <summary>
		/// Tells the views that every item may have changed.
		/// </summary>
		public void Invalidate()
		{
			var topLeft = Index(0, 0);
			if (topLeft != null)
				OnDataChanged(topLeft, Index(RowsCount - 1, ColumnsCount - 1));
		}
	}
}
