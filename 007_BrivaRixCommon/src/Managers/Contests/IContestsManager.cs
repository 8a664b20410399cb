using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Evtero;
using Slots.Common.Lobby.Model.Contests.Response;
using Slots.Common.Lobby.Model.Games;

namespace BrivaRix.Common.Managers.Contests
{
    /// <summary>
    /// The contests manager.
    /// </summary>
    public interface IContestsManager
    {
        /// <summary>
        /// Raised when contests are updated from the server.
        /// </summary>
        event Action ContestsUpdated;

        /// <summary>
        /// Raised with gameSubTypeId when the user starts to calculate results after the spin.
        /// </summary>
        event Action<int> CalculatingContestResults;

        /// <summary>
        /// Raised with gameSubTypeId when contest in current instance is finished.
        /// </summary>
        event Action<int, ContestInfoResponseDto, WinningHistoryItemDto> ContestFinished;

        /// <summary>
        /// Gets the available contests.
        /// </summary>
        List<ContestUserListDto> Contests { get; }

        /// <summary>
        /// Gets the current contests settings.
        /// </summary>
        ContestsSettingsResponse ContestsSettings { get; }

        /// <summary>
        /// Gets the contests that current user has joined.
        /// </summary>
        List<EnvolvedContest> EnvolvedContests { get; }

        /// <summary>
        /// Gets whether the contests can be accessed.
        /// </summary>
        bool IsEnabled { get; }

        /// <summary>
        /// Gets whether the contests mode is limited by user tier level.
        /// </summary>
        bool IsLimitedByLevel { get; }

        /// <summary>
        /// Obtains the Contests Info from the server.
        /// </summary>
        Task<ContestInfoResponseDto> GetContestsInfoAsync(long gameSubTypeId, int contestInstanceId, CancellationToken cancellationToken);

        /// <summary>
        /// Retrieves the active Contest Info for the specified Game Sub Type on the client.
        /// </summary>
        ContestUserListDto GetRunningContest(GameSubType gameInfo);

        /// <summary>
        /// Obtains the Contests Win History from the server.
        /// </summary>
        Task<List<WinningHistoryItemDto>> GetWinHistoryAsync();

        /// <summary>
        /// Whether any contest is available at all.
        /// </summary>
        bool HasAnyContest();

        /// <summary>
        /// Whether the current user has joined the contest with this identifier.
        /// </summary>
        bool IsEnvolved(int contestId);

        /// <summary>
        /// Per-frame tick driven by the game loop.
        /// </summary>
        void Update(GameTime time);

        /// <summary>
        /// Obtains the updated Contests from the server and prepares the data for different screens.
        /// </summary>
        Task UpdateAsync();
    }
}
