using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.PersonalOffers;
using Slots.Common.Network;

namespace Slots.Common.Lobby
{
    /// <summary>
    /// The player's personal offers: the one the server defines for each trigger, the one running
    /// with its end time (also on the game session, for the top panel's timer), and the server
    /// calls that start and buy one. Until Initialize switches the feature on, no offer shows.
    /// </summary>
    public class PersonalOffersService
    {
        private readonly LobbyService _lobbyService;
        private readonly GameSession _gameSession;
        private readonly RequestFacadeBase _requestFacade;
        private readonly PersonalOffersCooldownController _cooldownController;
        private List<OfferInfo> _offerDefinitions = new List<OfferInfo>();
        private bool _isEnabled;

        public PersonalOffersService(LobbyService lobbyService, GameSession gameSession, RequestFacadeBase requestFacade,
            PersonalOffersCooldownController cooldownController)
        {
            _lobbyService = lobbyService;
            _gameSession = gameSession;
            _requestFacade = requestFacade;
            _cooldownController = cooldownController;
        }

        /// <summary>
        /// The running offer changed; a handler's task ends once it has shown the offer.
        /// </summary>
        public event Func<ActiveOfferChangedEvent, Task> ActiveOfferChanged;

        /// <summary>
        /// The running offer, null when none runs.
        /// </summary>
        public GameOffer ActiveGameOffer { get; private set; }

        /// <summary>
        /// Switches offers on or off by the feature, and loads them when on. True when they are on
        /// and the server answered.
        /// </summary>
        public Task<bool> Initialize(bool isFeatureEnabled)
        {
            if (!isFeatureEnabled)
            {
                Reset();
                return Task.FromResult(false);
            }

            _isEnabled = true;
            return Load(true);
        }

        /// <summary>
        /// Loads the player's offers and takes the one running on the server as the active one.
        /// </summary>
        public Task FetchAndPrepareOffersAsync()
        {
            return Load(true);
        }

        public Task Reload()
        {
            return Load(true);
        }

        public Task ReloadOfferDefinitions()
        {
            return Load(false);
        }

        /// <summary>
        /// Starts the player's offer for the trigger on the server and shows it. False, with no
        /// server call, while offers are off, during the cooldown or with no offer for the
        /// trigger; false too when the server's rules don't start it.
        /// </summary>
        public async Task<bool> TriggerOfferAsync(TriggerType triggerType)
        {
            if (!_isEnabled || _cooldownController.IsCoolingDown)
            {
                return false;
            }

            var definition = _offerDefinitions.FirstOrDefault(o => o.trigger == triggerType);
            if (definition == null)
            {
                return false;
            }

            var call = await _requestFacade.SafeCall(() => _lobbyService.ActivatePersonalOfferAsync(definition.offerId));
            if (!call.Success)
            {
                return false;
            }

            TakeDefinitions(call.Result);
            var started = call.Result.activeOffer != null && call.Result.activeOffer.offerId == definition.offerId;
            await SetActiveOffer(call.Result.activeOffer, started);
            return started;
        }

        /// <summary>
        /// Opens the server's transaction for buying the offer: its id, or -1 when the offer no
        /// longer runs (then it is dropped here too).
        /// </summary>
        public async Task<long> PurchaseOffer(int offerId)
        {
            var transactionId = await _lobbyService.PurchasePersonalOfferAsync(offerId);
            if (transactionId < 0)
            {
                await SetActiveOffer(null, false);
            }
            return transactionId;
        }

        /// <summary>
        /// The offer's popup closed; a bought offer no longer runs.
        /// </summary>
        public void OnActiveOfferHide(bool purchased)
        {
            if (purchased)
            {
                SetActiveOffer(null, false);
            }
        }

        /// <summary>
        /// Forgets the player's offers, for the next login.
        /// </summary>
        public void Reset()
        {
            _isEnabled = false;
            _offerDefinitions = new List<OfferInfo>();
            ActiveGameOffer = null;
            _gameSession.PersonalOfferEndTime = DateTime.MinValue;
            _cooldownController.Reset();
        }

        private async Task<bool> Load(bool withActiveOffer)
        {
            if (!_isEnabled)
            {
                return false;
            }

            var call = await _requestFacade.SafeCall(_lobbyService.GetPersonalOffersAsync);
            if (!call.Success)
            {
                return false;
            }

            TakeDefinitions(call.Result);
            if (withActiveOffer)
            {
                await SetActiveOffer(call.Result.activeOffer, false);
            }
            return true;
        }

        private void TakeDefinitions(PersonalOffersResponse response)
        {
            _offerDefinitions = response.offers ?? new List<OfferInfo>();
            _cooldownController.SetCooldown(TimeSpan.FromSeconds(response.cooldown));
        }

        /// <summary>
        /// Takes the server's running offer as the active one. Listeners hear of a change, and of
        /// an offer to show; the same offer again is kept as it is.
        /// </summary>
        private Task SetActiveOffer(OfferInfo offer, bool showPopup)
        {
            var previous = ActiveGameOffer;
            if (!showPopup && (offer == null ? previous == null : previous != null && previous.offerId == offer.offerId))
            {
                return TaskHelpers.CompletedTask;
            }

            ActiveGameOffer = offer == null
                ? null
                : new GameOffer { offerId = offer.offerId, Offer = offer.offer, EndTime = DateTime.Now.AddSeconds(offer.timeToEnd) };
            _gameSession.PersonalOfferEndTime = ActiveGameOffer == null ? DateTime.MinValue : ActiveGameOffer.EndTime;

            var handlers = ActiveOfferChanged;
            if (handlers == null)
            {
                return TaskHelpers.CompletedTask;
            }

            var message = new ActiveOfferChangedEvent(ActiveGameOffer, showPopup);
            return Task.WhenAll(handlers.GetInvocationList().Cast<Func<ActiveOfferChangedEvent, Task>>().Select(h => h(message)));
        }
    }
}
