using System.Collections.Generic;
using System.Linq;

namespace MinigameEngine.Infrastructure.Messaging
{
    /// <summary>
    /// The picks made on one button set: every button by index and unique id, which of them are
    /// selected (in the order picked) and the last pick. The collections are copies taken when
    /// read, so a value stored in a message keeps what it held then.
    /// </summary>
    public class SelectionInfo
    {
        private readonly List<int> _indexes;
        private List<string> _ids;
        private readonly List<int> _selectedIndexes = new List<int>();
        private readonly List<string> _selectedIds = new List<string>();

        /// <summary>
        /// indexes and ids pair by position: ids[k] is the unique id of button indexes[k].
        /// </summary>
        public SelectionInfo(List<int> indexes, List<string> ids)
        {
            _indexes = indexes;
            _ids = ids;
            CurrentSelectedIndex = -1;
        }

        public List<int> AllIndex
        {
            get { return _indexes.ToList(); }
        }

        public List<string> AllId
        {
            get { return _ids.ToList(); }
        }

        public List<int> AllSelectedIndex
        {
            get { return _selectedIndexes.ToList(); }
        }

        public List<string> AllSelectedId
        {
            get { return _selectedIds.ToList(); }
        }

        public List<int> NotSelectedIndex
        {
            get { return _indexes.Where(i => !_selectedIndexes.Contains(i)).ToList(); }
        }

        public List<string> NotSelectedId
        {
            get { return _indexes.Where(i => !_selectedIndexes.Contains(i)).Select(GetId).ToList(); }
        }

        /// <summary>
        /// -1 and null until a pick is made.
        /// </summary>
        public int CurrentSelectedIndex { get; private set; }

        public string CurrentSelectedId { get; private set; }

        /// <summary>
        /// Makes the pick the current one; a button already selected is not listed twice.
        /// </summary>
        public void Select(int index, string uniqueId)
        {
            if (!_selectedIndexes.Contains(index))
            {
                _selectedIndexes.Add(index);
                _selectedIds.Add(uniqueId);
            }
            CurrentSelectedIndex = index;
            CurrentSelectedId = uniqueId;
        }

        /// <summary>
        /// With restore set, forgets every pick; otherwise nothing changes.
        /// </summary>
        public void RestoreDefaults(bool restore)
        {
            if (!restore)
            {
                return;
            }
            _selectedIndexes.Clear();
            _selectedIds.Clear();
            CurrentSelectedIndex = -1;
            CurrentSelectedId = null;
        }

        /// <summary>
        /// Takes the buttons' new ids, in the order of the indexes; the picks keep their indexes
        /// and take the new ids.
        /// </summary>
        public void UpdateAll(List<string> ids)
        {
            _ids = ids;
            for (var i = 0; i < _selectedIndexes.Count; i++)
            {
                _selectedIds[i] = GetId(_selectedIndexes[i]);
            }
            if (CurrentSelectedIndex >= 0)
            {
                CurrentSelectedId = GetId(CurrentSelectedIndex);
            }
        }

        private string GetId(int index)
        {
            return _ids[_indexes.IndexOf(index)];
        }
    }
}
