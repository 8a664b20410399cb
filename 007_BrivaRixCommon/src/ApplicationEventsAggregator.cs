/*
 * Turns application events into calls on the account restoration, total reward, personal offer and
 * cache services, and reports the UI outcomes as combined flags. RaiseEvent switches on the event
 * type, awaits the matching helper and ORs that helper's flag into a result that starts at None.
 * Event types without a case return None. The only state kept between calls is a flag that limits
 * the lobby-ready cache cleanup to one run per instance.
 */
namespace BrivaRix.Common
{
    using System.Threading.Tasks;

    using BrivaRix.Common.Managers;
    using BrivaRix.Common.Managers.AccountRestoration;
    using BrivaRix.Common.Managers.TotalReward;

    using Slots.Common.Cache;
    using Slots.Common.Lobby;
    using Slots.Common.Lobby.Model.PersonalOffers;

    public class ApplicationEventsAggregator
    {
        private readonly AccountRestorationManager _accountRestorationManager;
        
        private readonly TotalRewardController _totalRewardController;

        private readonly PersonalOffersService _personalOffersService;

        private readonly CacheManager _cacheManager;

        private readonly GoldenRoomManager _goldenRoomManager;

        /// <summary>
        /// Set on the first LobbyLoadedAndReady event and never cleared, so later lobby-ready
        /// events on the same instance skip the cleanup.
        /// </summary>
        private bool _isLoadEventFired;

        public ApplicationEventsAggregator(
            AccountRestorationManager accountRestorationManager, 
            TotalRewardController totalRewardController,
            PersonalOffersService personalOffersService, 
            CacheManager cacheManager,
            GoldenRoomManager goldenRoomManager)
        {
            _accountRestorationManager = accountRestorationManager;
            _totalRewardController = totalRewardController;
            _personalOffersService = personalOffersService;
            _cacheManager = cacheManager;
            _goldenRoomManager = goldenRoomManager;
        }

        /// <summary>
        /// Each case adds at most one flag. For example, BoughtCoins returns
        /// AccountRestorationReminderDisplayed when the reminder was shown and None otherwise.
        /// </summary>
        public async Task<EventResultFlags> RaiseEvent(ApplicationEventType applicationEventType)
        {
            var eventResult = EventResultFlags.None;

            switch (applicationEventType)
            {
                case ApplicationEventType.BoughtCoins:
                    var result = await DisplayAccountRestoreReminder();
                    eventResult = eventResult | result;
                    break;
                case ApplicationEventType.CollectedGradualBonus:
                    var gbResult = await DisplayAccountRestoreReminder();
                    eventResult = eventResult | gbResult;
                    break;
                case ApplicationEventType.AfterLevelUpPopup:
                    // Offer definitions are reloaded and awaited before the trigger, so the
                    // level-up trigger is checked against the newly loaded definitions. The reward
                    // controller hears of the level-up only after the offer step completes.
                    await _personalOffersService.ReloadOfferDefinitions();

                    var afterLUResult = await TriggerPersonalOffer(TriggerType.AfterLevelUpPopup);
                    eventResult = eventResult | afterLUResult;

                    _totalRewardController.HandleLevelUp();

                    break;
                case ApplicationEventType.ClosePaymentPage:
                    var paymentResult = await TriggerPersonalOffer(TriggerType.ClosePaymentPage);
                    eventResult = eventResult | paymentResult;
                    break;
                case ApplicationEventType.RunOutOfMoney:
                    var outOfMoneyResult = await TriggerPersonalOffer(TriggerType.RunOutOfMoney);
                    eventResult = eventResult | outOfMoneyResult;
                    break;
                // This event uses the BoughtSlotsWithoutMoney trigger, not a trigger of the same
                // name.
                case ApplicationEventType.RunOutOfCoins:
                    var outOfCoinsResult = await TriggerPersonalOffer(TriggerType.BoughtSlotsWithoutMoney);
                    eventResult = eventResult | outOfCoinsResult;
                    break;
                case ApplicationEventType.ReturnToLobbyFromSlots:
                    var returnResult = await TriggerPersonalOffer(TriggerType.ReturnToLobby);
                    eventResult = eventResult | returnResult;
                    break;
                case ApplicationEventType.PurchaseSuccessful:
                    // Only notifies the reward controller, so the result for this event stays
                    // None.
                    _totalRewardController.HandleSuccessfullPurchase();
                    break;
                case ApplicationEventType.LobbyLoadedAndReady:
                    // The guard is checked and set in the same step, before cleanup starts, so a
                    // repeat event cannot start a second cleanup.
                    if (!_isLoadEventFired)
                    {
                        _isLoadEventFired = true;
                        // Cleanup is started without being awaited, so this event returns None at
                        // once while the cache work continues in the background.
                        CleanupCache();
                    }
                    break;
                case ApplicationEventType.Login:
                    var loginResult = await TriggerPersonalOffer(TriggerType.Login);
                    eventResult = eventResult | loginResult;
                    break;
            }

            return eventResult;
        }

        /// <summary>
        /// Returns None when the room is already unlocked. Otherwise it awaits the popup and
        /// reports GoldenRoomRequested only if the popup opened.
        /// </summary>
        private async Task<EventResultFlags> ShowGoldenRoomUnlockedPopup()
        {
            if (_goldenRoomManager.GoldenRoomUnlocked)
            {
                return EventResultFlags.None;
            }

            bool isOpened = await _goldenRoomManager.ShowGoldenRoomPopup();

            if (isOpened)
            {
                return EventResultFlags.GoldenRoomRequested;
            }

            return EventResultFlags.None;
        }

        private async Task<EventResultFlags> DisplayAccountRestoreReminder()
        {
            var isShown = await _accountRestorationManager.TryDisplayReminder();
            // Maps the manager's boolean result onto a single flag, so the caller can OR it with
            // other results.
            return isShown ? EventResultFlags.AccountRestorationReminderDisplayed : EventResultFlags.None;
        }

        private async Task<EventResultFlags> TriggerPersonalOffer(TriggerType triggerType)
        {
            bool isTriggered = await _personalOffersService.TriggerOfferAsync(triggerType);
            // A true result from the service becomes the personal-offer flag, and a false result
            // becomes None.
            return isTriggered ? EventResultFlags.PerosonalOfferDisplayed : EventResultFlags.None;
        }

        private void CleanupCache()
        {
            // The work is queued on the thread pool and the returned task is not kept, so callers
            // cannot await the cleanup or observe its exceptions.
            Task.Run(() =>
                     {
                         _cacheManager.Cleanup();
                     });
        }
    }
}
