/*
 * Presents a plain list as a one-column table model, so views show its items as rows. Update swaps
 * in a list and calls Invalidate, while the Source setter reports every old row as removed and
 * then every new row as inserted. Data rejects any column but 0 and any row outside the list.
 * DoRemoveRows edits the held list in place, so a list passed in by the caller changes too.
 * Dispose goes through AllItems, which disposes the items that implement IDisposable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Evtero.MVC;
using Slots.Common;
using Index = Evtero.MVC.Index;

namespace BrivaRix.Common.Screens
{
    public class SimpleListModel<T> : AbstractTableModel, IEnumerable<T>, IDisposable
    {
        private IList<T> _dataList;

        public SimpleListModel(IList<T> dataList)
        {
            _dataList = dataList;
        }

        public void Update(IList<T> data)
        {
            _dataList = data;
            Invalidate();
        }

        /// <summary>
        /// The list shown; a new one (null for none) takes the place of the old rows in the views.
        /// </summary>
        public IList<T> Source
        {
            get { return _dataList; }
            set
            {
                // The old count is read before the swap so the removal event covers the old rows;
                // for example, 3 old and 5 new items give OnRowsRemoved(0, 3) and then
                // OnRowsInserted(0, 5).
                var removed = _dataList.Count;
                _dataList = value ?? new T[0];
                if (removed > 0)
                {
                    OnRowsRemoved(0, removed);
                }
                if (_dataList.Count > 0)
                {
                    OnRowsInserted(0, _dataList.Count);
                }
            }
        }

        /// <summary>
        /// The items shown now, disposed together (those that are disposable) when the holder is
        /// done with them.
        /// </summary>
        public IDisposable AllItems
        {
            get
            {
                // The copy is taken when the property is read, so disposal acts on the items
                // present then, even if the list changes later.
                var items = new List<T>(_dataList);
                return new DisposableSource(() =>
                {
                    foreach (var item in items.OfType<IDisposable>())
                    {
                        item.Dispose();
                    }
                });
            }
        }

        public override int RowsCount
        {
            get { return _dataList.Count; }
        }

        public override int ColumnsCount
        {
            get { return 1; }
        }

        protected override bool DoRemoveRows(int startRow, int count)
        {
            // Removing at startRow each time works because later items shift down; startRow 2 with
            // count 3 removes the original rows 2, 3 and 4.
            for (int i = 0; i < count; ++i)
            {
                _dataList.RemoveAt(startRow);
            }
            return true;
        }

        public override object Data(Index index)
        {
            if (index.Column != 0)
            {
                throw new InvalidOperationException("Simple list model works as table with single layer and single column");
            }

            if (index.Row < 0 || index.Row >= _dataList.Count)
            {
                throw new InvalidOperationException(string.Format("Row index={0}, _dataList.Count={1}", index.Row, _dataList.Count));
            }

            return _dataList[index.Row];
        }

        public Index GetIndexByData(T data)
        {
            // IndexOf uses default equality and returns the first match, so of two equal items
            // only the first one's row is found; null means the item is not in the list.
            var index = _dataList.IndexOf(data);
            if (index >= 0)
            {
                return new Index(this, index, 0);
            }
            return null;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _dataList.GetEnumerator();
        }

        public void Invalidate(Index index)
        {
            OnDataChanged(index, index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Disposes the items shown.
        /// </summary>
        public void Dispose()
        {
            AllItems.Dispose();
        }
    }
}
