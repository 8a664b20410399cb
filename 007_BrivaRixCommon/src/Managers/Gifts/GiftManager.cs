/*
 * Sends gifts to social-network friends, collects received gift coupons and compensation bonuses,
 * and keeps friend, gift and compensation data in three CacheWithPolling instances whose loaders
 * are the private Reload*Async methods. The gift and compensation caches re-raise this class's
 * Updated event when they update; the friends cache does not. _giftRecievers is shared state:
 * SendGiftAsync adds to it before the server call and removes on failure,
 * ReloadFriendsWithGiftStatusesAsync replaces it with the server's list of today's receivers, and
 * GetGiftsAsync reads it to clear gift-back flags. The collect methods turn server errors into a
 * GiftCollectionResult, except for session-level exceptions, which they rethrow.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Evtero;
using NLog;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Exceptions;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Gifts;
using Slots.Common.Utils;
using LogManager = NLog.LogManager;

namespace BrivaRix.Common.Managers.Gifts
{
    public class GiftManager : IGiftManager
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Only user bonuses whose bonusType equals this value are kept by ReloadCompensationAsync.
        /// </summary>
        private const string COMPENSATION_BONUS_TYPE = "COMPENSATION";

        /// <summary>
        /// Ids of players gifted today. It is not readonly because
        /// ReloadFriendsWithGiftStatusesAsync swaps in a whole new set.
        /// </summary>
        private HashSet<string> _giftRecievers = new HashSet<string>();
        private readonly GameSession _gameSession;
        private readonly UserSettings _userSettings;
        private readonly LobbyService _lobbyService;
        private readonly ISocialService _socialService;
        private readonly BonusService _bonusService;

        private readonly CacheWithPolling _socialFriendsWithGiftStatusesCache;
        private readonly CacheWithPolling _giftsCache;
        private readonly CacheWithPolling _compensationBonusCache;
        /// <summary>
        /// Shared by the gifts and compensation caches; the friends cache uses the longer interval
        /// below.
        /// </summary>
        private readonly TimeSpan _giftsPollingInterval = TimeSpan.FromSeconds(30);
        private readonly TimeSpan _friendsWithGiftStatusPollingInterval = TimeSpan.FromMinutes(10);

        public GiftManager(UserSettings userSettings, LobbyService lobbyService, ISocialService socialService, BonusService bonusService, GameSession gameSession)
        {
            _userSettings = userSettings;
            _lobbyService = lobbyService;
            _socialService = socialService;
            _bonusService = bonusService;
            _gameSession = gameSession;

            _socialFriendsWithGiftStatusesCache = new CacheWithPolling(_friendsWithGiftStatusPollingInterval);
            // The cache calls the registered loader to fill itself; ForceReload, Reset and
            // GetItemsAsync below all go through it.
            _socialFriendsWithGiftStatusesCache.SetLoaderFunc(ReloadFriendsWithGiftStatusesAsync);

            _giftsCache = new CacheWithPolling(_giftsPollingInterval);
            _giftsCache.SetLoaderFunc(ReloadGiftsAsync);
            // Forwards cache updates to this class's Updated event, so subscribers hear about gift
            // reloads.
            _giftsCache.Updated += s => Updated();

            _compensationBonusCache = new CacheWithPolling(_giftsPollingInterval);
            _compensationBonusCache.SetLoaderFunc(ReloadCompensationAsync);
            _compensationBonusCache.Updated += s => Updated();
        }

        /// <summary>
        /// Both events start with an empty delegate, so raising them with no subscribers cannot
        /// throw a NullReferenceException.
        /// </summary>
        public event Action Updated = delegate { };
        public event Action Invalidate = delegate { };

        /// <summary>
        /// Marks receivers as gifted locally, then creates and sends one coupon to all of them and
        /// invites them to the app. On an AppException it reverses the local marks and rethrows, so
        /// callers see the failure.
        /// </summary>
        public async Task<Unit> SendGiftAsync(CouponType giftType, params string[] receiverIds)
        {
            Analytics.Instance.GiftSend();

            // Caps the batch at 50 receivers: with 60 ids, only the first 50 are kept and the
            // other 10 are dropped without notice.
            if (receiverIds.Length > 50)
            {
                Array.Resize(ref receiverIds, 50);
            }

            // Starts as an empty array so that the rollback in the catch block still has something
            // to pass if fetching friends itself throws.
            SocialNetworkFriendWithGiftStatus[] friends = new SocialNetworkFriendWithGiftStatus[0];
            try
            {
                friends = await GetFriendsWithGiftStatusesAsync();

                // Marking happens before the server calls, so the cached friend statuses show the
                // gift as sent at once.
                foreach (var receiverId in receiverIds)
                {
                    _giftRecievers.Add(receiverId);
                    MarkAsReceivedGift(receiverId, true, friends);
                }

                // A single coupon is created for the whole batch, and its id is sent to every
                // receiver.
                var coupon = await _lobbyService.CreateCouponAsync((int)giftType, false);
                await _lobbyService.SendCoupon(coupon.coupon, receiverIds);

                // A failed invite is only logged; the gift still counts as sent and the success
                // analytics event fires.
                try
                {
                    await _socialService.InviteToApp("Gift for you on BrivaRix, enjoy!", false, receiverIds);
                }
                catch (SocialNetworkException ex)
                {
                    Log.ErrorException("Sending invite to app while sending gift FAIL", ex);
                }

                Analytics.Instance.GiftSendOk();
            }
            catch (AppException ex)
            {
                Log.ErrorException("Sending gift FAIL", ex);
                Analytics.Instance.GiftSendFailed();

                // Rollback undoes both the shared receiver set and the status flags on the friend
                // array fetched above.
                foreach (var receiverId in receiverIds)
                {
                    _giftRecievers.Remove(receiverId);
                    MarkAsReceivedGift(receiverId, false, friends);
                }

                // Rethrows with the original stack trace after the local state has been restored.
                throw;
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// Forces a compensation reload and logs any AppException instead of passing it on.
        /// </summary>
        public async Task ReloadBonuses()
        {
            try
            {
                await _compensationBonusCache.ForceReload();
            }
            catch (AppException ex)
            {
                Log.ErrorException("ReloadBonus FAILD", ex);
            }
        }

        public async Task ReloadGifts()
        {
            // Gifts are reloaded only for a player logged in to the social network who granted
            // the user_friends permission; otherwise the call does nothing.
            if (_socialService.IsLogged() && await _socialService.IsPermissionsGranted(new List<string> { "user_friends" }))
            {
                try
                {
                    // A failing reload is logged and swallowed, so callers never see AppException
                    // from this method.
                    await _giftsCache.ForceReload();
                }
                catch (AppException ex)
                {
                    Log.ErrorException("ReloadGifts FAILED", ex);
                }
            }
        }

        public async Task ReloadFriendsForGift()
        {
            try
            {
                await _socialFriendsWithGiftStatusesCache.ForceReload();
            }
            catch (AppException ex)
            {
                Log.ErrorException("Reload friends for gifts FAILED", ex);
            }
        }

        public void ResetFriends()
        {
            // Clears the friends cache so that its next read has to run the loader again.
            _socialFriendsWithGiftStatusesCache.Reset();
        }

        /// <summary>
        /// Returns an empty list for an unauthenticated session without touching the cache, and
        /// also when the cache yields null.
        /// </summary>
        public async Task<List<Bonus>> GetCompensationAsync()
        {
            if (_gameSession.AuthenticationState != AuthenticationState.Authenticated)
                return new List<Bonus>();

            return await _compensationBonusCache.GetItemsAsync<List<Bonus>>() ?? new List<Bonus>();
        }

        public async Task<Coupon[]> GetGiftsAsync()
        {
            if (_gameSession.AuthenticationState != AuthenticationState.Authenticated)
                return new Coupon[0];

            // Unauthenticated sessions and a null cache result both produce an empty array.
            var giftsFromCache = await _giftsCache.GetItemsAsync<Coupon[]>();
            if (giftsFromCache == null)
                return new Coupon[0];

            // Mark gifts has been sent back or not
            var gifts = giftsFromCache;
            // The join keeps gifts whose senderSnId is in _giftRecievers, meaning the sender has
            // already been gifted today. For example, a gift from sender "A" with
            // isGiftBackAllowed 1, where "A" is in the set, comes back with the flag set to 0.
            foreach (var gift in gifts.Join(_giftRecievers, gift => gift.senderSnId, receiver => receiver, (gift, receiver) => gift))
            {
                if (gift.isGiftBackAllowed == 1)
                {
                    gift.isGiftBackAllowed = 0;
                }
            }

            return gifts;
        }

        /// <summary>
        /// Collects one compensation bonus by id and reports its bonusValue on success. A null
        /// service result, an ApiRequestException or any other AppException gives
        /// CouldNotBeCollected with amount 0.
        /// </summary>
        public async Task<GiftCollectionResult> CollectCompensationAsync(int bonusID)
        {
            Analytics.Instance.CollectCompensation();
            try
            {
                var result = await _bonusService.CollectUserBonusAsync(bonusID, "");
                // A null result skips the success path and falls through to the
                // CouldNotBeCollected return at the end.
                if (result != null)
                {
                    Analytics.Instance.CollectCompensationOk();
                    return new GiftCollectionResult(GiftCollectionResultType.Success, result.bonusValue);
                }
            }
            catch (MaintenanceModeException)
            {
                // Throw for repear when maintance mode is closed
                throw;
            }
            catch (SessionLostException)
            {
                // Session loss, no response and account restoration, like maintenance mode, reach
                // the caller unchanged rather than being folded into a result.
                throw;
            }
            catch (NoResponseException)
            {
                throw;
            }
            catch (AccountRestoredOnAnotherDeviceException)
            {
                throw;
            }
            catch (ApiRequestException ex)
            {
                Log.Warn("CollectCompensationAsync failed with error code: {0}", ex.ErrorCode);
                Analytics.Instance.CollectCompensationFail();
                return new GiftCollectionResult(GiftCollectionResultType.CouldNotBeCollected, 0);
            }
            catch (AppException)
            {
                // Other AppExceptions are recorded in analytics only and then fall through to the
                // generic result below.
                Analytics.Instance.CollectCompensationFail();
            }
            return new GiftCollectionResult(GiftCollectionResultType.CouldNotBeCollected, 0);
        }

        /// <summary>
        /// Collects the coupon, then gains it, in that order. The amount and coupon type in the
        /// result come from the coupon returned by GainCoupon.
        /// </summary>
        public async Task<GiftCollectionResult> CollectGiftAsync(Coupon coupon)
        {
            Analytics.Instance.CollectGift();

            try
            {
                await _lobbyService.CollectCoupon(coupon);
                var couponMessage = await _lobbyService.GainCoupon(coupon);

                decimal amount;
                // The TryParse result is ignored, so a value that cannot be parsed leaves amount
                // at 0. With NumberStyles.Any and the invariant culture, "1,500" parses as 1500
                // and "abc" gives 0.
                decimal.TryParse(couponMessage.coupon.giftTypeValue, NumberStyles.Any, CultureInfo.InvariantCulture, out amount);

                Analytics.Instance.CollectGiftOk();

                // The coupon type is set from the giftTypeId that the server returned, not from
                // the coupon that was passed in.
                return new GiftCollectionResult(GiftCollectionResultType.Success, amount) { CouponType = (CouponType)couponMessage.coupon.giftTypeId };
            }
            catch (MaintenanceModeException)
            {
                // Throw for repear when maintance mode is closed
                throw;
            }
            catch (SessionLostException)
            {
                throw;
            }
            catch (NoResponseException)
            {
                throw;
            }
            catch (AccountRestoredOnAnotherDeviceException)
            {
                throw;
            }
            catch (ApiRequestException ex)
            {
                Log.Warn("CollectGiftAsync failed with error code: {0}", ex.ErrorCode);
                Analytics.Instance.CollectGiftFailed();

                // Known server error codes map to specific results. Any other code leaves the
                // catch block and ends in the CouldNotBeCollected return at the end.
                switch (ex.ErrorCode)
                {
                    case 1007:
                        return new GiftCollectionResult(GiftCollectionResultType.AlreadyCollected, 0);
                    case 1002:
                        return new GiftCollectionResult(GiftCollectionResultType.CouponExpiredRemoved, 0);
                    case 1003:
                        return new GiftCollectionResult(GiftCollectionResultType.MaxCountExeeded, 0);

                    case 1009:
                        return new GiftCollectionResult(GiftCollectionResultType.CouponCouldNotBeCollectedToday, 0);
                    case 1001:
                        return new GiftCollectionResult(GiftCollectionResultType.UnknownCoupon, 0);
                }
            }
            catch (AppException)
            {
                Analytics.Instance.CollectGiftFailed();
            }
            return new GiftCollectionResult(GiftCollectionResultType.CouldNotBeCollected, 0);
        }

        public Task<SocialNetworkFriendWithGiftStatus[]> GetFriendsWithGiftStatusesAsync()
        {
            // Returns the cache's task directly, without awaiting it here.
            return _socialFriendsWithGiftStatusesCache.GetItemsAsync<SocialNetworkFriendWithGiftStatus[]>();
        }

        /// <summary>
        /// Loader for the compensation cache. A missing userBonuses list gives null, which
        /// GetCompensationAsync turns into an empty list; exceptions are logged and rethrown to
        /// whoever forced the reload.
        /// </summary>
        private async Task<List<Bonus>> ReloadCompensationAsync()
        {
            try
            {
                var bonuses = await _bonusService.GetUserBonusesAsync();
                if (bonuses.userBonuses == null)
                    return null;

                // For bonuses of types COMPENSATION and DAILY, only the COMPENSATION one is kept.
                var compBonuses = bonuses.userBonuses.Where(b => b.bonusType == COMPENSATION_BONUS_TYPE).ToList();
                return compBonuses;
            }
            catch (Exception ex)
            {
                Log.ErrorException("ReloadCompensationAsync FAIL", ex);
                throw;
            }
        }

        /// <summary>
        /// Loader for the gifts cache: it fetches all coupons and keeps the supported gift types.
        /// Failures are logged and rethrown.
        /// </summary>
        private async Task<Coupon[]> ReloadGiftsAsync()
        {
            try
            {
                var couponsList = await _lobbyService.GetCouponsAsync();
                // The method group picks the Coupon overload, which passes on to the id-based
                // check.
                var gifts = couponsList.Where(IsGiftTypeSupported).ToArray();
                return gifts.ToArray();
            }
            catch (Exception ex)
            {
                Log.ErrorException("ReloadGiftsAsync FAIL", ex);
                throw;
            }
        }

        private bool IsGiftTypeSupported(Coupon c)
        {
            return IsGiftTypeSupported(c.giftTypeId);
        }

        private bool IsGiftTypeSupported(int giftTypeId)
        {
            // Only Chips, Energy and NakedBar coupons count as gifts; coupons of any other type
            // never reach the gifts cache.
            return giftTypeId == (int)CouponType.Chips || giftTypeId == (int)CouponType.Energy || giftTypeId == (int)CouponType.NakedBar;
        }

        /// <summary>
        /// Builds a list entry for the signed-in player, marked as already gifted, so the player
        /// appears among friends but cannot be picked as a receiver by that flag.
        /// </summary>
        private SocialNetworkFriendWithGiftStatus CreateCurrentPlayerAsSocialNetworkFriend()
        {
            // The flag is true when FirstName is non-empty, and then a space goes between the
            // names. "First"/"Last" gives "First Last", empty/"Last" gives "Last", and two empty
            // names give "", which becomes "You".
            var hasNameWithBlank = !string.IsNullOrEmpty(_userSettings.SocialNetworkUserInfo.FirstName);

            var friendName = string.Format("{0}{1}{2}", _userSettings.SocialNetworkUserInfo.FirstName, hasNameWithBlank ? " " : "", _userSettings.SocialNetworkUserInfo.LastName);

            if (string.IsNullOrEmpty(friendName))
                friendName = "You";

            return new SocialNetworkFriendWithGiftStatus
                {
                    HasReceivedGift = true,
                    Level = _gameSession.CurrentLevel,

                    Friend = new SocialNetworkFriend(size => _socialService.GetUserAvatarUri(_userSettings.SocialNetworkUserInfo.Id, size.Width, size.Height))
                    {
                        Id = _userSettings.SocialNetworkUserInfo.Id,
                        Name = friendName
                    }
                };
        }

        /// <summary>
        /// Sets the flag on the first friend whose id matches. A null array or an unknown id
        /// changes nothing.
        /// </summary>
        private void MarkAsReceivedGift(string id, bool recieved, SocialNetworkFriendWithGiftStatus[] friendsWithStatuses)
        {
            if (friendsWithStatuses == null)
                return;

            var item = friendsWithStatuses.FirstOrDefault(i => i.Friend.Id == id);
            if (item != null)
            {
                item.HasReceivedGift = recieved;
            }
        }

        /// <summary>
        /// Loader for the friends cache. It joins social friends with their server high scores and
        /// today's gift receivers, adds the current player, and refreshes the shared receiver set.
        /// </summary>
        private async Task<SocialNetworkFriendWithGiftStatus[]> ReloadFriendsWithGiftStatusesAsync()
        {
            try
            {
                var friends = await _socialService.GetFriends().ConfigureAwait(false);

                // Both server requests are started before either is awaited, so they run
                // concurrently.
                var friendsHighscoresTask = _lobbyService.GetHighScores(friends.Select(f => f.Id).ToArray());
                var giftRecieversTask = _lobbyService.GetTodayRecievers();

                SocialNetworkFriendWithGiftStatus[] friendsWithHighscores;

                var giftRecievers = await giftRecieversTask.ConfigureAwait(false);
                var friendsHighscores = await friendsHighscoresTask.ConfigureAwait(false);

                    // An inner join: friends with no high-score entry are left out of the result.
                    friendsWithHighscores = friends.Join(friendsHighscores, 
                        f => f.Id, 
                        o => o.userSnId,
                        (friend, i) => new SocialNetworkFriendWithGiftStatus
                            {
                                Friend = friend, 
                                HasReceivedGift = giftRecievers.Contains(friend.Id), 
                                Level = i.level
                            }).ToArray();
                
                // Add current user as a friend
                if(_userSettings.SocialNetworkUserInfo != null)
                    friendsWithHighscores = friendsWithHighscores.Concat(new[] { CreateCurrentPlayerAsSocialNetworkFriend() }).ToArray();

                // Sets the received flag on every entry whose id appears in today's receivers,
                // including any entry added after the join.
                foreach (var receiverId in giftRecievers)
                {
                    MarkAsReceivedGift(receiverId, true, friendsWithHighscores);
                }

                // Replaces the shared set with the server's list, which drops any local additions
                // from SendGiftAsync that the server did not return.
                _giftRecievers = new HashSet<string>(giftRecievers);

                return friendsWithHighscores;
            }
            catch (AppException ex)
            {
                // Only AppException is logged here before it propagates; ReloadFriendsForGift
                // catches it at the public level.
                Log.ErrorException("ReloadFriendsWithGiftStatusesAsync FAIL", ex);
                throw;
            }
        }
    }
}
