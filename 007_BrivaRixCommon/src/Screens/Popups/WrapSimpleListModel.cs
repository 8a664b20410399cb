/*
 * Table model that lays a flat list out in rows with a fixed column count, filling each row left
 * to right, so the last row may be short. The constructor splits the list once with
 * SplitEnumerable. Data reads cells from those groups, and Invalidate raises a change for a single
 * cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evtero;
using Evtero.MVC;
using Index = Evtero.MVC.Index;

namespace BrivaRix.Common.Screens.Popups
{
    public class WrapSimpleListModel<T> : AbstractTableModel
    {
        private readonly int _columns;
        private List<IEnumerable<T>> _dataList;
        private readonly int _rowsCount;

        public WrapSimpleListModel(IList<T> dataList, int columns)
        {
            _columns = columns;
            // Rows round up, so 7 items in 3 columns gives ceil(2.33) = 3 rows, split as 3, 3 and
            // 1.
            _rowsCount = (int) Math.Ceiling(dataList.Count/(double) columns);
            _dataList = SplitEnumerable(dataList ,columns).ToList();
        }

        public override int RowsCount
        {
            get { return _rowsCount; }
        }

        public override int ColumnsCount
        {
            get { return _columns; }
        }

        public override Object Data(Index index)
        {
            var row = _dataList[index.Row].ToList();
            // Cells past the end of a short last row return null, for example row 2, column 1 for
            // those 7 items.
            if(row.Count <= index.Column) return null;
            return row[index.Column];
        }

        public void Invalidate(Index index)
        {
            OnDataChanged(index, index);
        }

        public static IEnumerable<IEnumerable<T>> SplitEnumerable<T>(IEnumerable<T> enumerable, int groupSize)
        {
            var list = new List<T>(groupSize);
            using (var enumerator = enumerable.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var current = enumerator.Current;
                    list.Add(current);
                    if (list.Count == groupSize)
                    {
                        yield return list;
                        // A fresh list after each full group keeps yielded groups unchanged, and
                        // any leftover items form a final, shorter group.
                        list = new List<T>(groupSize);
                    }
                }

                if (list.Count != 0)
                {
                    yield return list;
                }
            }
        }
    }
}
