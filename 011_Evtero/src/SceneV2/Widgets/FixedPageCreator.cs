/*
 * Splits a grid into fixed blocks of maxWidth columns by maxHeight rows, and lists the cells in a
 * given cell's block that DataContainer reports as needing data. DataContainer must be set before
 * GetPage runs.
 */
using System;
using System.Collections.Generic;
using Evtero.MVC;

namespace Evtero.SceneV2.Widgets
{
    public class FixedPageCreator : IPageCreator
    {
        private int maxWidth;
        private int maxHeight;

        public FixedPageCreator(int maxWidth, int maxHeight)
        {
            this.maxWidth = maxWidth;
            this.maxHeight = maxHeight;
        }

        #region IPageGetter implementation

        public List<Index> GetPage(Index index)
        {
            var l = new List<Index>();

            // Integer division snaps each bound to the start of its block. With maxWidth 4 and
            // column 6, startColumn is 4 and the loop covers columns 4 to 7; rows snap the same
            // way.
            var startColumn = index.Column / maxWidth * maxWidth;
            var endColumn = startColumn + maxWidth;
            var startIndex = index.Row / maxHeight * maxHeight;
            var endIndex = startIndex + maxHeight;

            for (var i = startColumn; i < endColumn; i++)
            {
                for (var j = startIndex; j < endIndex; j++)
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

        public IDataConsumer DataContainer { get; set; }

        #endregion
    }
}
