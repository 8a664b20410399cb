/*
 * Lists the cells within xGap columns and yGap rows of a given cell, clipped to the model's
 * bounds, that DataContainer reports as needing data. DataContainer must be set first.
 */
using System;
using System.Collections.Generic;
using Evtero.MVC;

namespace Evtero.SceneV2.Widgets
{
    public class RollingPageCreator : IPageCreator
    {
        private int xGap;
        private int yGap;

        public RollingPageCreator(int xGap, int yGap)
        {
            this.xGap = xGap;
            this.yGap = yGap;
        }

        #region IPageGetter implementation

        public IDataConsumer DataContainer { get; set; }

        public List<Index> GetPage(Index index)
        {
            List<Index> l = new List<Index>();

            int startColumn = index.Column - xGap;
            // End bounds are exclusive, hence the + 1, so that the cell exactly gap steps past the
            // centre is included.
            int endColumn = index.Column + xGap + 1;
            int startRow = index.Row - yGap;
            int endRow = index.Row + yGap + 1;

            // Clipping keeps the window inside the grid. Column 1 with xGap 2 starts at 0 instead
            // of -1, and with ColumnsCount 3 it stops before column 3 instead of column 4.
            if (startColumn < 0) startColumn = 0;
            if (startRow < 0) startRow = 0;
            if (endColumn > index.Model.ColumnsCount) endColumn = index.Model.ColumnsCount;
            if (endRow > index.Model.RowsCount) endRow = index.Model.RowsCount;

            for (var i = startColumn; i < endColumn; i++)
            {
                for (var j = startRow; j < endRow; j++)
                {
                    var indexToLoad = new Index(index.Model, j, i);
                    if (DataContainer.NeedData(indexToLoad))
                    {
                        l.Add(indexToLoad);
                    }
                }
            }

            return l;
        }

        #endregion
    }
}
