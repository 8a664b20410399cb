using System.Threading.Tasks;
using Slots.Common.Events;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Bonus.Info;
using Slots.Common.Network;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby
{
    /// <summary>
    /// The lobby server's bonus calls: the bonuses the player holds, collecting them, the super
    /// bonus wheel and the mystery gift. Loaded and collected bonuses are announced as events.
    /// </summary>
    public class BonusService : ServiceBase, IBonusService
    {
        private const string Name = "BonusService";
        private readonly IEventPublisher _eventPublisher;

        public BonusService(SessionManager sessionManager, RequestManager requestManager, RequestFactory requestFactory, IEventPublisher eventPublisher)
            : base(sessionManager, requestManager, requestFactory)
        {
            _eventPublisher = eventPublisher;
        }

        private Task<T> BonusCall<T>(string method, params object[] namesAndValues)
        {
            return Call<T>(ServerEndpoint.Lobby, Name, method, namesAndValues);
        }

        public async Task<UserBonusesResponse> GetUserBonusesAsync()
        {
            var response = await BonusCall<UserBonusesResponse>("getUserBonuses");
            _eventPublisher.SendMessage(new UserBonusesLoadedEvent(response));
            return response;
        }

        /// <summary>
        /// A super bonus spin is collected under its kind (MEGA_BONUS or RESPIN_MEGABONUS); other
        /// bonuses need none.
        /// </summary>
        public async Task<CollectBonusResponse> CollectUserBonusAsync(int bonusId, string bonusType)
        {
            var response = await BonusCall<CollectBonusResponse>("collectUserBonus", "bonusId", bonusId, "bonusType", bonusType);
            _eventPublisher.SendMessage(new UserBonusCollectedEvent(response));
            return response;
        }

        public Task<CollectBonusResponse> CollectUserBonusAsync(int bonusId)
        {
            return CollectUserBonusAsync(bonusId, "");
        }

        /// <summary>
        /// The level is also announced, for the game session to keep.
        /// </summary>
        public async Task<int> GetMysteryGiftLevelAsync()
        {
            var level = await BonusCall<int>("getMysteryGiftLevel");
            _eventPublisher.SendMessage(new MysteryGiftLevelLoadedEvent(level));
            return level;
        }

        public Task<CreateBonusResponse> CreateMysteryGiftBonusAsync()
        {
            return BonusCall<CreateBonusResponse>("createMysteryGiftBonus");
        }

        public Task<SuperBonusInfoResponse> GetSuperBonusInfoAsync()
        {
            return BonusCall<SuperBonusInfoResponse>("getSuperBonusInfo");
        }

        public Task<SuperBonusRecoveryResponse> GetBonusRecoveryInfoAsync()
        {
            return BonusCall<SuperBonusRecoveryResponse>("getBonusRecoveryInfo");
        }

        public Task<SpinSuperBonusResponse> SpinSuperBonusAsync()
        {
            return BonusCall<SpinSuperBonusResponse>("spinSuperBonus");
        }

        public Task<SpinSuperBonusResponse> RespinSuperBonusAsync()
        {
            return BonusCall<SpinSuperBonusResponse>("respinSuperBonus");
        }
    }
}
