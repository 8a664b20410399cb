using System.Threading.Tasks;
using Slots.Common.Network;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Plugin.Model;
using Slots.Common.Plugin.Model.Round;

namespace Slots.Common.Lobby
{
    /// <summary>
    /// The game server's calls for playing a machine (server_path, service GameService).
    /// </summary>
    public class GameService : ServiceBase
    {
        private const string Game = "GameService";

        public GameService(SessionManager sessionManager, RequestManager requestManager, RequestFactory requestFactory)
            : base(sessionManager, requestManager, requestFactory)
        {
        }

        /// <summary>
        /// The machine's balance, bets and the symbols its reels start on, and a bonus game it owes.
        /// </summary>
        public Task<StartGameResult> StartGameAsync(int gameSubTypeId)
        {
            return Call<StartGameResult>(ServerEndpoint.Server, Game, "startGame", "gameSubTypeId", gameSubTypeId);
        }

        public Task<SpinResult> SpinAsync(int gameSubTypeId, long bet)
        {
            return Call<SpinResult>(ServerEndpoint.Server, Game, "spin", "gameSubTypeId", gameSubTypeId, "bet", bet);
        }

        /// <summary>
        /// A pick in the round of the bonus game the machine owes.
        /// </summary>
        public Task<BonusRoundResult> PickBonusAsync(int gameSubTypeId)
        {
            return Call<BonusRoundResult>(ServerEndpoint.Server, Game, "pickBonus", "gameSubTypeId", gameSubTypeId);
        }
    }
}
