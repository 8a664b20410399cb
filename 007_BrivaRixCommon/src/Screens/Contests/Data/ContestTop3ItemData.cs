using System;
using Evtero;

namespace BrivaRix.Common.Screens.Contests.Data
{
    /// <summary>
    /// One of the three best players of a contest.
    /// </summary>
    public class ContestTop3ItemData
    {
        private readonly Func<Size, string> _avatarUri;

        public ContestTop3ItemData(int rank, string name, double score, double prize, Func<Size, string> avatarUri,
            bool isStandalonePlayer, int bultinAvatarIndex)
        {
            Rank = rank;
            Name = name;
            Score = score;
            Prize = prize;
            _avatarUri = avatarUri;
            IsStandalonePlayer = isStandalonePlayer;
            BultinAvatarIndex = bultinAvatarIndex;
        }

        /// <summary>
        /// The place, from 1.
        /// </summary>
        public int Rank { get; private set; }
        public string Name { get; private set; }
        public double Score { get; private set; }
        public double Prize { get; private set; }
        public bool IsStandalonePlayer { get; private set; }
        public int BultinAvatarIndex { get; private set; }

        public string GetAvatarUri(Size size)
        {
            return _avatarUri(size);
        }
    }
}
