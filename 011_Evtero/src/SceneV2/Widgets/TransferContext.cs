/*
 * Holds the set of requested grid indexes and a cancellation token for one transfer. It passes
 * each delivered item, and the end of the transfer, to subscribers through events. The token is
 * only stored and exposed here.
 */
using System;
using Evtero.MVC;
using System.Threading;
using System.Collections.Generic;
using System.Linq;

namespace Evtero.SceneV2.Widgets
{
    public class TransferContext<T>
    {
        private CancellationToken token;
        private HashSet<Index> requestedIndexes;

        public TransferContext(IEnumerable<Index> list, CancellationToken token)
        {
            this.token = token;
            // Duplicate indexes, as judged by Index's equality, collapse here, and Contains
            // becomes a hash lookup.
            requestedIndexes = new HashSet<Index>(list);            
        }

        public CancellationToken CancellationToken
        {
            get
            {
                return token;
            }
        }

        public Index[] Indices
        {
            get
            {
                // Each call returns a fresh copy in the set's enumeration order; editing the copy
                // leaves the set unchanged.
                var result = new Index[requestedIndexes.Count];
                requestedIndexes.CopyTo(result);
                return result;
            }
        }

        public bool Contains(Index index)
        {
            return requestedIndexes.Contains(index);
        }

        public event Action<T, Index> Transfered;
        public event Action EndingTransfer;

        public void Transfer(T item, Index index)
        {
            if (Transfered != null)
            {
                Transfered(item, index);
            }
        }

        public void End()
        {
            if (EndingTransfer != null) 
            {
                EndingTransfer();
            }
        }
    }
}
