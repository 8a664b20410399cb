using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.Lobby.Model.Contests.Response;
using Slots.Common.Network;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby
{
    /// <summary>
    /// The lobby server's contest calls.
    /// </summary>
    public class ContestService : ServiceBase
    {
        private const string Name = "ContestService";

        public ContestService(SessionManager sessionManager, RequestManager requestManager, RequestFactory requestFactory)
            : base(sessionManager, requestManager, requestFactory)
        {
        }

        public Task<ContestsSettingsResponse> GetContestSettings()
        {
            return Call<ContestsSettingsResponse>(ServerEndpoint.Lobby, Name, "getContestSettings");
        }

        /// <summary>
        /// The contests running now that the player's level may enter, for a game type (1, the
        /// slot machines).
        /// </summary>
        public Task<List<ContestUserListDto>> GetContestsAsync(int level, int gameTypeId)
        {
            return Call<List<ContestUserListDto>>(ServerEndpoint.Lobby, Name, "getContests", "level", level, "gameTypeId", gameTypeId);
        }

        /// <summary>
        /// A contest's standings; an unknown contest is refused with code 10003.
        /// </summary>
        public Task<ContestInfoResponseDto> GetContestsInfoAsync(long gameSubTypeId, int contestInstanceId, int level)
        {
            return Call<ContestInfoResponseDto>(ServerEndpoint.Lobby, Name, "getContestInfo",
                "gameSubTypeId", gameSubTypeId, "contestInstanceId", contestInstanceId, "level", level);
        }

        public Task<List<WinningHistoryItemDto>> GetWiningsAsync()
        {
            return Call<List<WinningHistoryItemDto>>(ServerEndpoint.Lobby, Name, "getWinnings");
        }
    }
}
