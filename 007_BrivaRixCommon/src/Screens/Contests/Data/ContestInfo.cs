using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evtero;
using Evtero.Scene;
using Slots.Common.Lobby.Model.Contests.Response;

namespace BrivaRix.Common.Screens.Contests.Data
{
    /// <summary>
    /// A running contest as the contest panel shows it: the server's standings, and the rows of
    /// its lists, each made the first time it is asked for.
    /// </summary>
    public class ContestInfo
    {
        private readonly Lazy<List<ContestRankItemData>> _rank;
        private readonly Lazy<List<ContestTop3ItemData>> _top3;
        private readonly Lazy<List<ContestRunningItemData>> _running;
        private readonly Lazy<Task<List<ContestWinningHistoryItemData>>> _history;
        private readonly Func<Size, Task<SpriteSceneObject>> _loadAvatar;

        public ContestInfo(ContestInfoResponseDto dto, bool standAlone, long facebookRewardBonus,
            Lazy<List<ContestRankItemData>> rank, Lazy<List<ContestTop3ItemData>> top3,
            Lazy<List<ContestRunningItemData>> running, Lazy<Task<List<ContestWinningHistoryItemData>>> history,
            Func<Size, Task<SpriteSceneObject>> loadAvatar)
        {
            Dto = dto;
            StandAlone = standAlone;
            FacebookRewardBonus = facebookRewardBonus;
            _rank = rank;
            _top3 = top3;
            _running = running;
            _history = history;
            _loadAvatar = loadAvatar;
        }

        public ContestInfoResponseDto Dto { get; private set; }

        /// <summary>
        /// The player plays without a Facebook account.
        /// </summary>
        public bool StandAlone { get; private set; }

        /// <summary>
        /// The coins connecting Facebook brings.
        /// </summary>
        public long FacebookRewardBonus { get; private set; }

        /// <summary>
        /// The players around the player.
        /// </summary>
        public List<ContestRankItemData> Rank
        {
            get { return _rank.Value; }
        }

        public List<ContestTop3ItemData> Top3
        {
            get { return _top3.Value; }
        }

        /// <summary>
        /// The other contests the player takes part in.
        /// </summary>
        public List<ContestRunningItemData> Running
        {
            get { return _running.Value; }
        }

        /// <summary>
        /// The player's past wins, fetched from the server.
        /// </summary>
        public Task<List<ContestWinningHistoryItemData>> History
        {
            get { return _history.Value; }
        }

        /// <summary>
        /// The player's own picture at the size given; null when there is none.
        /// </summary>
        public Task<SpriteSceneObject> LoadAvatarAsync(Size size)
        {
            return _loadAvatar(size);
        }
    }
}
