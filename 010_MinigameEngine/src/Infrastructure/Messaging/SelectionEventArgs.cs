/*
 * Selection event data that keeps an ordered list of selected indices, built from one index or
 * from a sequence. It also holds the value to send to the server, a SendType and restore details.
 * Both public constructors chain to the private one, which stores the server value and creates an
 * empty RestoredIndex list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinigameEngine.Infrastructure.Enums;

namespace MinigameEngine.Infrastructure.Messaging
{
    public class SelectionEventArgs : EventArgs
    {
        private readonly List<int> _indexList;

        private SelectionEventArgs(int serverValue)
        {
            ValueToServer = serverValue;
            RestoredIndex = new List<int>();
        }

        /// <summary>
        /// When serverValue is omitted, ValueToServer is -1.
        /// </summary>
        public SelectionEventArgs(int currentSelected, int serverValue = -1)
            : this(serverValue)
        {
            _indexList = new List<int> {currentSelected};
        }

        public SelectionEventArgs(IEnumerable<int> allSelected, int serverValue = -1)
            : this(serverValue)
        {
            // Copies the sequence, so later changes to the caller's collection do not show here,
            // and an empty sequence gives an empty list.
            _indexList = new List<int>(allSelected);
        }

        public IEnumerable<int> AllSelectedIndex
        {
            get { return _indexList; }
        }

        public int Index
        {
            // Returns the last selected index, so {2, 5, 7} gives 7. An empty list gives 0, the
            // same value as a real selection of index 0.
            get { return _indexList.LastOrDefault(); }
        }

        /// <summary>
        /// The setter is protected, so only derived classes can assign Id; otherwise it stays null.
        /// </summary>
        public string Id { get; protected set; }
        public int ValueToServer { get; private set; }
        public SendType SendType { get; set; }
        public bool RestoreDefaults { get; set; }

        public List<int> RestoredIndex { get; private set; }
    }
}
