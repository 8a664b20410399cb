/*
 * Orders items by the squared distance of their cell from row 0, column 0, nearest first.
 */
using System;
using System.Collections.Generic;

namespace Evtero.SceneV2.Widgets
{
    public class IndexComparer : IComparer<IndexItem>
    {
        #region IComparer implementation

        public int Compare(IndexItem index1, IndexItem index2)
        {
            // Row 1, column 2 and row 2, column 1 both score 5, so they compare as equal.
            return (index1.Index.Column * index1.Index.Column + index1.Index.Row * index1.Index.Row)
                - (index2.Index.Column * index2.Index.Column + index2.Index.Row * index2.Index.Row);
        }

        #endregion
    }
}
