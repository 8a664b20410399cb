using System.Threading.Tasks;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Lobby.Model;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Bonus.MGAP;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Lobby.Model.Gifts;
using Slots.Common.Lobby.Model.InApp;
using Slots.Common.Lobby.Model.Messages;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Lobby.Model.PersonalOffers;
using Slots.Common.Lobby.Model.UserInfo;
using Slots.Common.Network;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Payments;

namespace Slots.Common.Lobby
{
    /// <summary>
    /// The lobby server's calls (profile, games, daily and gradual bonuses, mini-games after
    /// purchase, messages, prices, personal offers, rating) and the coupon server's. The profile,
    /// games and daily bonus it reads are kept on the game session.
    /// </summary>
    public class LobbyService : ServiceBase, ILobbyService
    {
        private const string Lobby = "LobbyService";
        private const string Coupons = "CouponService";

        private readonly IEventPublisher _eventPublisher;
        private readonly GameSession _gameSession;

        public LobbyService(SessionManager sessionManager, RequestManager requestManager, RequestFactory requestFactory,
            IDeviceInfo deviceInfo, IEventPublisher eventPublisher, IUriResolver uriResolver, GameSession gameSession, IIdService idService)
            : base(sessionManager, requestManager, requestFactory)
        {
            _eventPublisher = eventPublisher;
            _gameSession = gameSession;
        }

        private Task<T> LobbyCall<T>(string method, params object[] namesAndValues)
        {
            return Call<T>(ServerEndpoint.Lobby, Lobby, method, namesAndValues);
        }

        private Task<T> CouponCall<T>(string method, params object[] namesAndValues)
        {
            return Call<T>(ServerEndpoint.Coupon, Coupons, method, namesAndValues);
        }

        public async Task<GetUserInfoResponse> GetUserInfoAsync()
        {
            var response = await LobbyCall<GetUserInfoResponse>("getUserInfo");
            _gameSession.UpdateUserInfo(response);
            _eventPublisher.SendMessage(new UserInfoLoadedEvent(response));
            return response;
        }

        public async Task<GetGamesInfoResponse> GetGamesInfoAsync()
        {
            var response = await LobbyCall<GetGamesInfoResponse>("getGamesInfo");
            _gameSession.GamesInfo = response;
            return response;
        }

        public async Task<DailyBonusInfoResponse> GetDailyBonusInfoAsync(string type)
        {
            var response = await LobbyCall<DailyBonusInfoResponse>("getDailyBonusInfo", "type", type);
            _gameSession.DailyBonusInfo = response;
            return response;
        }

        /// <summary>
        /// With a friends count of 0 or more the server only records it and reckons the shares;
        /// with -1 it pays the day's bonus.
        /// </summary>
        public Task<CollectDailyBonusResponse> CollectDailyBonusInfoAsync(string type, int friendsCount)
        {
            return LobbyCall<CollectDailyBonusResponse>("collectDailyBonus", "type", type, "friendsCount", friendsCount);
        }

        public Task<object> SendDailyBonusCheatAsync()
        {
            return LobbyCall<object>("sendDailyBonusCheat");
        }

        public async Task<GradualBonusInfoResponse> GetGradualBonusInfoAsync()
        {
            var response = await LobbyCall<GradualBonusInfoResponse>("getGradualBonusInfo");
            _eventPublisher.SendMessage(new GradualBonusLoadedEvent(response));
            return response;
        }

        public Task<CollectGradualBonusResponse> CollectGradualBonusAsync()
        {
            return LobbyCall<CollectGradualBonusResponse>("collectGradualBonus");
        }

        public Task<MgapStatusResponse> GetMgapStatusAsync()
        {
            return LobbyCall<MgapStatusResponse>("getMgapStatus");
        }

        public Task<CollectMGapMessage> CollectMGapAsync(int transactionId)
        {
            return LobbyCall<CollectMGapMessage>("collectMgap", "transactionId", transactionId);
        }

        public Task<MessageResponse> GetInAppMessagesAsync()
        {
            return LobbyCall<MessageResponse>("getInAppMessages");
        }

        /// <summary>
        /// The levels of the named social players; with no names, the server's top players.
        /// </summary>
        public Task<HighScore[]> GetHighScores(params string[] snIds)
        {
            return LobbyCall<HighScore[]>("getHighScores", "snIds", snIds);
        }

        public Task<PaymentPage> GetCurrencyCostsAsync(ClientType clientType)
        {
            return LobbyCall<PaymentPage>("getCurrencyCosts", "clientType", (int)clientType);
        }

        public Task<XPMultiplierCurrencyInfo> GetXPMultiplierCostAsync(ClientType clientType)
        {
            return LobbyCall<XPMultiplierCurrencyInfo>("getXPMultiplierCost", "clientType", (int)clientType);
        }

        public Task<UnlockMachineCurrencyInfo> GetUnlockMachineCostAsync(ClientType clientType, int gameSubTypeId)
        {
            return LobbyCall<UnlockMachineCurrencyInfo>("getUnlockMachineCost", "clientType", (int)clientType, "gameSubTypeId", gameSubTypeId);
        }

        public Task<PayToReplayCurrencyInfo> GetPayToReplayCostAsync(ClientType clientType)
        {
            return LobbyCall<PayToReplayCurrencyInfo>("getPayToReplayCost", "clientType", (int)clientType);
        }

        public Task<PaymentPage> GetSBRCostAsync()
        {
            return LobbyCall<PaymentPage>("getSBRCost");
        }

        /// <summary>
        /// Opens the server's transaction for a store purchase; the store carries its id with the
        /// purchase, and the payment callback credits the purchase that names it.
        /// </summary>
        public Task<long> StartPaymentAsync(ProductType productType, string productId, TransactionSource transactionSource,
            PaymentType paymentType, ClientType clientType)
        {
            return LobbyCall<long>("startPayment", "productType", productType.ToString(), "productId", productId,
                "transactionSource", transactionSource.ToString(), "paymentType", paymentType.ToString(), "clientType", (int)clientType);
        }

        public Task<PersonalOffersResponse> GetPersonalOffersAsync()
        {
            return LobbyCall<PersonalOffersResponse>("getPersonalOffers");
        }

        /// <summary>
        /// Asks the server to start one of the player's offers; it answers the player's offers
        /// after the call, the started one running when its rules let it start.
        /// </summary>
        public Task<PersonalOffersResponse> ActivatePersonalOfferAsync(int offerId)
        {
            return LobbyCall<PersonalOffersResponse>("activatePersonalOffer", "offerId", offerId);
        }

        /// <summary>
        /// Opens the server's transaction for buying the running offer; -1 when it no longer runs.
        /// </summary>
        public Task<long> PurchasePersonalOfferAsync(int offerId)
        {
            return LobbyCall<long>("purchasePersonalOffer", "offerId", offerId);
        }

        public Task<object> RateAppAsync(RateAction action)
        {
            return LobbyCall<object>("rateApp", "action", action.ToString());
        }

        public Task<Coupon[]> GetCouponsAsync()
        {
            return CouponCall<Coupon[]>("getCoupons");
        }

        public Task CollectCoupon(Coupon coupon)
        {
            return CouponCall<object>("collectCoupon", "couponToken", coupon.couponToken);
        }

        public Task<CouponMessage> GainCoupon(Coupon coupon)
        {
            return CouponCall<CouponMessage>("gainCoupon", "couponToken", coupon.couponToken);
        }

        public Task<CouponMessage> CreateCouponAsync(int couponTypeId, bool forEvent)
        {
            return CouponCall<CouponMessage>("createCoupon", "couponTypeId", couponTypeId, "forEvent", forEvent);
        }

        /// <summary>
        /// The coupon type a wall post about this event gives away.
        /// </summary>
        public Task<CreateCouponEventResponse> CreateCouponEventAsync(SharingEvent sharingEvent)
        {
            return CouponCall<CreateCouponEventResponse>("createCouponEvent", "sharingEvent", sharingEvent.ToString());
        }

        public Task SendCoupon(Coupon coupon, string[] receiverIds)
        {
            return CouponCall<object>("sendCoupon", "couponToken", coupon.couponToken, "receiverIds", receiverIds);
        }

        public Task<string[]> GetTodayRecievers()
        {
            return CouponCall<string[]>("getTodayRecievers");
        }
    }
}
