using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.Authentication.SocialNetwork;
using Evtero;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Gifts;

namespace BrivaRix.Common.Managers.Gifts
{
    /// <summary>
    /// The gift manager.
    /// </summary>
    public interface IGiftManager
    {
        /// <summary>
        /// Raised when each application side updated.
        /// </summary>
        event Action Invalidate;

        /// <summary>
        /// Raised when server side updated.
        /// </summary>
        event Action Updated;

        /// <summary>
        /// Gets the list of available bonuses from the server.
        /// </summary>
        Task<List<Bonus>> GetCompensationAsync();

        /// <summary>
        /// Collects the bonus by identifier from the server.
        /// </summary>
        /// <param name="bonusID">The bonus identifier</param>
        Task<GiftCollectionResult> CollectCompensationAsync(int bonusID);

        /// <summary>
        /// Gets the list of gifts (from server or cache).
        /// </summary>
        Task<Coupon[]> GetGiftsAsync();

        /// <summary>
        /// Collects the gift.
        /// </summary>
        /// <param name="coupon">The coupon with the gift values</param>
        Task<GiftCollectionResult> CollectGiftAsync(Coupon coupon);

        /// <summary>
        /// Reloads the bonuses from the server.
        /// </summary>
        Task ReloadBonuses();

        /// <summary>
        /// Reloads the gifts from the server.
        /// </summary>
        Task ReloadGifts();

        /// <summary>
        /// Gets the friends list with the gift status (from the server or cache).
        /// </summary>
        Task<SocialNetworkFriendWithGiftStatus[]> GetFriendsWithGiftStatusesAsync();

        /// <summary>
        /// Sends a gift of the given coupon type to one or more receivers; params allows a single
        /// identifier or an array.
        /// </summary>
        Task<Unit> SendGiftAsync(CouponType giftType, params string[] receiverIds);

        /// <summary>
        /// Reloads the friends list used to pick gift receivers.
        /// </summary>
        Task ReloadFriendsForGift();

        /// <summary>
        /// Clears the friends data so the next request goes back to the server.
        /// </summary>
        void ResetFriends();
    }
}
