using System;
using Evtero;

namespace BrivaRix.Common.Screens.Contests.Data
{
    /// <summary>
    /// A player's row in a contest's standings, which the player can open to see more of it.
    /// </summary>
    public class ContestRankItemData
    {
        private readonly Func<Size, string> _avatarUri;
        private bool _isOpened;

        public ContestRankItemData(string name, long points, long prize, int rank, Func<Size, string> avatarUri,
            bool isPlayer, bool isStandalonePlayer, int builtinAvatarIndex)
        {
            Name = name;
            Points = points;
            Prize = prize;
            Rank = rank;
            _avatarUri = avatarUri;
            IsPlayer = isPlayer;
            IsStandalonePlayer = isStandalonePlayer;
            BuiltinAvatarIndex = builtinAvatarIndex;
        }

        /// <summary>
        /// The row was opened or closed.
        /// </summary>
        public event Action<ContestRankItemData> OpenedChanged = delegate { };

        public string Name { get; private set; }
        public long Points { get; private set; }
        public long Prize { get; private set; }

        /// <summary>
        /// The place, from 1.
        /// </summary>
        public int Rank { get; private set; }

        /// <summary>
        /// The row is the player's own.
        /// </summary>
        public bool IsPlayer { get; private set; }

        /// <summary>
        /// The row's player has no Facebook account, so a built-in picture stands for theirs.
        /// </summary>
        public bool IsStandalonePlayer { get; private set; }

        public int BuiltinAvatarIndex { get; private set; }

        public bool IsOpened
        {
            get { return _isOpened; }
            set { SetOpened(value); }
        }

        public void SetOpened(bool opened)
        {
            if (_isOpened == opened)
            {
                return;
            }
            _isOpened = opened;
            OpenedChanged(this);
        }

        public string GetAvatarUri(Size size)
        {
            return _avatarUri(size);
        }
    }
}
