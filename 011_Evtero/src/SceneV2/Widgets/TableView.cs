/*
 * Lays out a grid over a data model using two SeriesInfo objects, one for column widths and one
 * for row heights, which supply offsets, sizes, resize modes and hit-testing. Model row and column
 * events keep the series counts in step. UpdateSeries measures cells through the binding, and
 * SetContentSize records sizes measured during a content pass. Size changes go through Update,
 * which recomputes ContentSize from the series lengths and refreshes content, but only after
 * initialization.
 */
using System;
using Evtero.MVC;
using System.Collections.Generic;
using Evtero.SceneV2.Widgets;
using OpenTK;

namespace Evtero.SceneV2.Widgets
{
	public class TableView : AbstractItemView
	{
		public TableView (Game game, IDataViewBinding factory) : base (game, factory)
		{
		}

		SeriesInfo rowsInfo = new SeriesInfo ();

		SeriesInfo columnsInfo = new SeriesInfo ();

		bool isContentChanged;

		public override AbstractModel DataModel {
			get {
				return base.DataModel;
			}
			// The handlers are detached from the outgoing model before the base assigns the new
			// one and attached afterwards, so a replaced model no longer drives this view.
			set {
				if (model != null) {
					model.ColumnsInserted -= OnColumnsInserted;
					model.ColumnsRemoved -= OnColumnsRemoved;
					model.RowsInserted -= OnRowsInserted;
					model.RowsRemoved -= OnRowsRemoved;
				}
				base.DataModel = value;
				if (model != null) {
					model.ColumnsInserted += OnColumnsInserted;
					model.ColumnsRemoved += OnColumnsRemoved;
					model.RowsInserted += OnRowsInserted;
					model.RowsRemoved += OnRowsRemoved;
				}
			}
		}

		public override void Initialize()
		{
			// The series are sized from the model before base initialization runs, and
			// IsInitialized stops this from repeating.
			if (!IsInitialized) {
				UpdateSeries (DataModel, Binding);
				base.Initialize ();
			}
		}

		public RectangleF VisualRect (int column, int row)
		{
			return new RectangleF (columnsInfo.Offset (column), rowsInfo.Offset (row),
				columnsInfo.GetSize (column), rowsInfo.GetSize (row));
		}

		public override RectangleF VisualRect (Index index)
		{
			return VisualRect (index.Column, index.Row);
		}

		/// <summary>
		/// Starts at the column and row under the content offset, with negative results clamped to
		/// 0. It walks right and down, adding cell rectangles until x or y passes the offset plus
		/// the viewport size or the model runs out. Example: if RowAt(90) gives row 2 starting at
		/// 80 and rows are 40 high, a viewport height of 100 adds rows 2, 3 and 4 at 80, 120 and
		/// 160, and y of 200 stops the loop.
		/// </summary>
		public override List<VisualIndex> VisibleIndexes ()
		{
			List<VisualIndex> indexList = new List<VisualIndex> (50);

			int contentX = (int)ContentOffset.X;
			int contentY = (int)ContentOffset.Y;
			int viewportWidth = Model.size.Width;
			int viewportHeight = Model.size.Height;

			int firstColumn = Math.Max (0, ColumnAt (contentX));
			int firstRow = Math.Max (0, RowAt (contentY));

			int currentRow = firstRow;
			RectangleF firstVisualRect = VisualRect (firstColumn, firstRow);
			float y = firstVisualRect.Y;
			while (y < contentY + viewportHeight && currentRow < DataModel.RowsCount) {

				int currentColumn = firstColumn;
				int rowHeight = RowHeight (currentRow);
				// Each row restarts x at the left edge of the first visible column.
				float x = firstVisualRect.X;
				while (x < contentX + viewportWidth && currentColumn < DataModel.ColumnsCount) {

					int columnWidth = ColumnWidth (currentColumn);

					Index index = DataModel.Index (currentRow, currentColumn);

					indexList.Add (new VisualIndex (index, new RectangleF (x, y, columnWidth, rowHeight)));

					x += columnWidth;
					currentColumn++;
				}

				y += rowHeight;
				currentRow++;
			}
			return indexList;
		}

		public override Size ContentSize {
			get {
				return base.ContentSize;
			}
			// Outside writes are ignored; UpdateGeometry sets the size through base.ContentSize
			// from the series lengths.
			set {
			}
		}

		public int DefaultColumnWidth {
			get {
				return columnsInfo.DefaultSize;
			}
			set {
				columnsInfo.DefaultSize = value;
			}
		}

		public int DefaultRowHeight {
			get {
				return rowsInfo.DefaultSize;
			}
			set {
				rowsInfo.DefaultSize = value;
			}
		}

		public ResizeMode DefaultColumnResizeMode {
			get {
				return columnsInfo.DefaultResizeMode;
			}
			set {
				columnsInfo.DefaultResizeMode = value;
			}
		}

		public ResizeMode DefaultRowResizeMode {
			get {
				return rowsInfo.DefaultResizeMode;
			}
			set {
				rowsInfo.DefaultResizeMode = value;
			}
		}

		public int ColumnWidth (int column)
		{
			return columnsInfo.GetSize (column);
		}

		public int RowHeight (int row)
		{
			return rowsInfo.GetSize (row);
		}

		public void SetColumnWidth (int column, int width)
		{
			columnsInfo.SetSize (column, width);
			// Update does nothing until the view is initialized.
			Update ();
		}

		public void SetRowHeight (int row, int height)
		{
			rowsInfo.SetSize (row, height);
			Update ();
		}

		public ResizeMode ColumnResizeMode (int column)
		{
			return columnsInfo.GetResizeMode (column);
		}

		public ResizeMode RowResizeMode (int row)
		{
			return rowsInfo.GetResizeMode (row);
		}

		public void SetColumnResizeMode (int column, ResizeMode mode)
		{
			// The mode is stored and the view refreshed only when it differs from the current
			// mode.
			if (mode != columnsInfo.GetResizeMode (column)) {
				columnsInfo.SetResizeMode (column, mode);
				Update ();
			}
		}

		public void SetRowResizeMode (int row, ResizeMode mode)
		{
			if (mode != rowsInfo.GetResizeMode (row)) {
				rowsInfo.SetResizeMode (row, mode);
				Update ();
			}
		}

		/// <summary>
		/// For each cell in a Content-mode row or column (or a FlexHeight row), the binding's size
		/// hint is asked for; Size.Empty falls back to the default width and height. Each row and
		/// column takes its largest hint, so hints of 40, 70 and 55 give a width of 70.
		/// </summary>
		void UpdateSeries (AbstractModel model, IDataViewBinding binding)
		{
			if (model != null) {
				rowsInfo.Count = model.RowsCount;
				columnsInfo.Count = model.ColumnsCount;

				// Without a binding, only the counts change and existing sizes stay.
				if (binding != null) {
					int[] maxRowHeight = new int[rowsInfo.Count];
					int[] maxColumnWidth = new int[columnsInfo.Count];
					for (int row = 0; row < rowsInfo.Count; row++) {
						bool measureRowHeight = false;
						if (FollowsItemHeight (row)) {
							measureRowHeight = true;
						}
						for (int column = 0; column < columnsInfo.Count; column++) {
							bool measureColumnWidth = false;
							if (columnsInfo.GetResizeMode (column) == ResizeMode.Content) {
								measureColumnWidth = true;
							}
							if (measureColumnWidth || measureRowHeight) {
								Index index = model.Index (row, column);
								Size contentSize = new Size (DefaultColumnWidth, DefaultRowHeight);
								Type role = model.TypeRole (index);
								Size size = binding.SizeHint (index, role);
								if (!size.Equals(Size.Empty)) {
									contentSize = size;
								}

								if (measureRowHeight && contentSize.Height > maxRowHeight[row]) {
									maxRowHeight[row] = contentSize.Height;
								}
								if (measureColumnWidth && contentSize.Width > maxColumnWidth[column]) {
									maxColumnWidth[column] = contentSize.Width;
								}
							}
						}
					}
					// The arrays start at zero and only positive maxima are written, so a row or
					// column that was never measured keeps its current size.
					for (int i = 0; i < maxRowHeight.Length; i++) {
						if (maxRowHeight[i] > 0) {
							rowsInfo.SetSize (i, maxRowHeight [i]);
						}
					}
					for (int i = 0; i < maxColumnWidth.Length; i++) {
						if (maxColumnWidth[i] > 0) {
							columnsInfo.SetSize (i, maxColumnWidth [i]);
						}
					}
				}
			}
		}

		bool FollowsItemHeight (int row)
		{
			var mode = rowsInfo.GetResizeMode (row);
			return mode == ResizeMode.Content || mode == ResizeMode.FlexHeight;
		}

		public int ColumnAt (int x)
		{
			return columnsInfo.Element (x);
		}

		public int RowAt (int y)
		{
			return rowsInfo.Element (y);
		}

		protected override void OnBindingChanged()
		{
			// Re-measures only after initialization, because Initialize performs the first
			// measurement itself.
			if (IsInitialized) UpdateSeries (DataModel, Binding);
			base.OnBindingChanged ();
		}

		protected override void OnModelChanged()
		{
			if (IsInitialized) UpdateSeries (DataModel, Binding);
			base.OnModelChanged ();
		}

		protected void OnRowsInserted (int startRow, int count)
		{
			// Series entries are shifted first, then the other axis is adjusted, and finally
			// OnModelChanged re-measures.
			rowsInfo.Insert (startRow, count);
			UpdateAfterRowInsert ();
			OnModelChanged ();
		}

		protected void OnColumnsInserted (int startColumn, int count)
		{
			columnsInfo.Insert (startColumn, count);
			UpdateAfterColumnInsert ();
			OnModelChanged ();
		}

		protected void OnRowsRemoved (int startRow, int count)
		{
			rowsInfo.Remove (startRow, count);
			UpdateAfterRowRemove ();
			OnModelChanged ();
		}

		protected void OnColumnsRemoved (int startColumn, int count)
		{
			columnsInfo.Remove (startColumn, count);
			UpdateAfterColumnRemove ();
			OnModelChanged ();
		}

		protected void UpdateAfterRowInsert ()
		{
			// If the model has no columns, inserting rows also gives the column series one entry
			// at 0.
			if (model.ColumnsCount == 0) {
				columnsInfo.Insert (0, 1);
			}
		}

		protected void UpdateAfterColumnInsert ()
		{
			if (model.RowsCount == 0) {
				rowsInfo.Insert (0, 1);
			}
		}

		protected void UpdateAfterRowRemove ()
		{
			// Once the last row is gone, the column sizes are cleared too.
			if (model.RowsCount == 0) {
				columnsInfo.Clear ();
			}
		}

		protected void UpdateAfterColumnRemove ()
		{
			if (model.ColumnsCount == 0) {
				rowsInfo.Clear ();
			}
		}

		protected void Update()
		{
			if (IsInitialized) {
				UpdateGeometry ();
				UpdateContent (true);
			}
		}

		protected override void UpdateGeometry ()
		{
			// calculate dimensions of content
			int width = columnsInfo.Length ();
			int height = rowsInfo.Length ();

			if (ContentSize.Width != width || ContentSize.Height != height) {
				base.ContentSize = new Size (width, height);

				// When the content now fits inside the viewport on an axis, the content view goes
				// back to 0 on that axis. Example: a content width of 300 in a 400-wide view
				// resets X to 0, while Y keeps its position unless the height also fits.
				float contentPositionX = (width < Model.size.Width) ? 0 : contentView.Model.Position.X;
				float contentPositionY = (height < Model.size.Height) ? 0 : contentView.Model.Position.Y;
				if (contentPositionX == 0 || contentPositionY == 0) {
					contentView.Model.Position = new Vector2D (contentPositionX, contentPositionY);
				}
			}
		}

		protected override void SetContentSize (Size size, Index index)
		{
			//
			//	Tricky one. We can not resize collection in the same frame, because
			// delegate is called from the same frame in which a measurement occurred.
			//
			int column = index.Column;
			int row = index.Row;
			// Only Content-mode axes and FlexHeight rows follow the measured size. The flag makes
			// EndUpdateContent relayout once after the pass.
			if (columnsInfo.GetResizeMode (column) == ResizeMode.Content && columnsInfo.GetSize(column) != size.Width)
			{
				isContentChanged = true;
				columnsInfo.SetSize (column, size.Width);
			}
			if (FollowsItemHeight (row) && rowsInfo.GetSize(row) != size.Height)
			{
				isContentChanged = true;
				rowsInfo.SetSize (row, size.Height);
			}
		}

		protected override void BeginUpdateContent()
		{
			// The flag is cleared at the start of each content pass, so only sizes changed during
			// this pass trigger a relayout.
			isContentChanged = false;
		}

		protected override void EndUpdateContent()
		{
			if (isContentChanged)
			{
				Update ();
			}
		}

		#region AbstractModelView members

		protected override void OnPointTouch (Point point)
		{
			// Screen point plus ContentOffset gives content coordinates, so a touch at x 30 with
			// content scrolled by 120 tests x 150. A null DataModel or a null Index reports no
			// touch.
			int col = ColumnAt (point.X + (int)ContentOffset.X);
			int row = RowAt (point.Y + (int)ContentOffset.Y);
			Index index = DataModel != null ? DataModel.Index (row, col) : null;
			if (index != null) {
				DoIndexTouch (index);
			}
		}

		protected override void OnPointTouchUp (Point point)
		{
			// Uses the same mapping as OnPointTouch but reports the release.
			int col = ColumnAt (point.X + (int)ContentOffset.X);
			int row = RowAt (point.Y + (int)ContentOffset.Y);
			Index index = DataModel != null ? DataModel.Index (row, col) : null;
			if (index != null) {
				DoIndexTouchUp (index);
			}
		}

		#endregion
	}
}
