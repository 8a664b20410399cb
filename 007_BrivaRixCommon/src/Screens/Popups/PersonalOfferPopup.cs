/*
 * Shows a personal offer popup. Initialize fills the price, coin and status-point texts from a
 * GameOffer, downloads the offer image through a private HttpContentManager, and places it under
 * the Background object, returning whether that worked. Load failures arrive as an event that sets
 * a shared flag, which Initialize clears before each load and reads after the await.
 * UpdateGameOffer refreshes the texts for a popup already on screen, and Update drives the sale
 * countdown in the timer text. The buy button raises AcceptOfferClicked with the current offer,
 * and InitializeComponents must have found the scene objects before any of these run.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using BrivaRix.Common.FeaturesChecker;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Utils;
using Slots.Common.Cache;
using Slots.Common.Content;
using Slots.Common.Lobby.Model.PersonalOffers;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups
{
	using Evtero;
	using Static = BrivaRix.Common.Static;
	using Evtero.Content;
	using Evtero.Events;
	using Evtero.Graphics;
	using Evtero.MVC;
	using Evtero.Scene;
	using Evtero.SceneV2.Widgets;
	using Evtero.States;

    public class PersonalOfferPopup : Popup<Boolean>
    {
        private const String SHOW_MGAP_BTN_HINT = "show";
        private const String INIT_MGAP_BTN_HINT = "init";
        private readonly HttpContentManager _httpContentManager;
        private SpriteSceneObject _spriteBackground;
        private String _backgroundUrl;
        private GameOffer _gameOffer;
        /// <summary>
        /// Set by the content manager's failure event and read by Initialize after the image load,
        /// where it decides both whether the image is attached and what Initialize returns.
        /// </summary>
        private Boolean _loadingFailed;
        private readonly Countdown _saleCountdown;


        private FeaturesChecker.FeaturesChecker _featureChecker;

        private TextSceneObject _priceText;
        private TextSceneObject _statusPointText;
        private TextSceneObject _timerText;
        private TextSceneObject _coinsText;
        private Button _buyCoinsBtn;
        private Button _closeBtn;
        private Button _mgapIndicatorBtn;
        /// <summary>
        /// Receives the state machine event "trs" when the purchase earns status points, and
        /// "default" otherwise.
        /// </summary>
        private SceneObject _mod;
        private SceneObject _background;

        public PersonalOfferPopup(IContentManager sharedContentManager, CacheManager streamManager, FeaturesChecker.FeaturesChecker featureChecker)
			: base(sharedContentManager, "scenePersonalOffer.object")
		{
			_httpContentManager = new HttpContentManager(Static.Game, streamManager);
		    _httpContentManager.ResourceLoadFailed += OnHttpContentManagerResourceLoadFailed;
            _featureChecker = featureChecker;

            // The first callback gives the time left until the offer ends, the second writes it to
            // the timer text, and the third clears that text. The custom format escapes the
            // colons, and for a TimeSpan hh is only the hours component, so 1 day 2:03:04 is shown
            // as "02:03:04".
            _saleCountdown = new Countdown(
                () => _gameOffer.EndTime - DateTime.Now,
                time => _timerText.Text = String.Format("{0:hh\\:mm\\:ss}", time),
                () => _timerText.Text = string.Empty);
		}

		private void OnHttpContentManagerResourceLoadFailed(String uri)
		{
			this._loadingFailed = true;
		}

		public event Action<GameOffer> AcceptOfferClicked;

		public void UpdateGameOffer(GameOffer gameOffer, TotalRewardController totalRewardController)
		{
			_gameOffer = gameOffer;

			// The texts change only once InitializeComponents has found them, but the offer itself
			// is stored either way.
			if (_priceText != null && _coinsText != null)
			{
				// Invariant culture keeps a dot as the decimal separator in every locale, so a
				// cost of 4.99 shows as "$4.99".
				_priceText.Text = "$" + gameOffer.Offer.offerCoinsCost.ToString(CultureInfo.InvariantCulture);
				_coinsText.Text = gameOffer.Offer.offerCoinsAmount.ToCommaSeparatedString();
				this.UpdateStatusPointsAmount(totalRewardController);
			}
		}

		public async Task<Boolean> Initialize(GameOffer gameOffer, TotalRewardController totalRewardController)
		{
			try
			{
                if (_mgapIndicatorBtn != null)
                {
                    // The indicator is shown and wired only when the MiniGameAfterPurchase feature
                    // is on; otherwise it is hidden.
                    if (_featureChecker.IsEnabled(FeatureType.MiniGameAfterPurchase))
                    {
                        _mgapIndicatorBtn.Clicked += OnMGAPIndicatorBtnClicked;
                        _mgapIndicatorBtn.Visible = true;
                    }
                    else
                    {
                        _mgapIndicatorBtn.Visible = false;
                    }
                }

				// Clears any failure left by an earlier call, so this load is judged on its own.
				this._loadingFailed = false;

				// The offer is stored before the null check, so a null offer also replaces the
				// previous one.
				this._gameOffer = gameOffer;

				if (gameOffer == null || gameOffer.Offer == null)
				{
					return false;
				}

				_backgroundUrl = gameOffer.Offer.imageUrl;

				// Removes the previous offer's image from Background before a new sprite is built.
				if (_spriteBackground != null && !this._loadingFailed)
				{
					this._background.RemoveChild(_spriteBackground);
					_spriteBackground = null;
				}

				_priceText.Text = "$" + gameOffer.Offer.offerCoinsCost.ToString(CultureInfo.InvariantCulture);
				_coinsText.Text = gameOffer.Offer.offerCoinsAmount.ToCommaSeparatedString();
				this.UpdateStatusPointsAmount(totalRewardController);

				if (!String.IsNullOrWhiteSpace(_backgroundUrl))
				{
					// The sprite is given the Background model's size, so the image covers that
					// area.
					_spriteBackground =
						new SpriteSceneObject(this.SceneObject.Game, this._httpContentManager, _backgroundUrl)
							{
								Sprite = {DimensionSource = DimensionSource.Size},
								Model = {Size = _background.Model.Size}
							};

					// A failure during this load sets _loadingFailed through the event handler,
					// and that flag is checked right after.
					await _spriteBackground.LoadAsync();

					if (!_loadingFailed)
					{
						_background.SetSingleChild(_spriteBackground);
					}
					// Returns true only when an image URL was given and its load reported no
					// failure. A blank URL falls through to false below, and so does any
					// exception.
					return !_loadingFailed;
				}
			}
			catch (Exception)
			{
				return false;
			}
			return false;
		}

		private void UpdateStatusPointsAmount(TotalRewardController totalRewardController)
		{
			if (totalRewardController.IsEnabled)
			{
				var spAmount = totalRewardController.GetStatusPointsAmountForPurchase(_gameOffer.Offer.offerCoinsCost);

				// Zero points, or a disabled controller, leave the mod in its default state and do
				// not touch the status text.
				if (spAmount > 0)
				{
					_mod.PostStateMachineEvent("trs");
					this._statusPointText.Text = String.Format("+{0} Status Points", spAmount.ToCommaSeparatedString());
					return;
				}
			}
			_mod.PostStateMachineEvent("default");
		}

        /// <summary>
        /// The sale countdown advances only when its owner calls this.
        /// </summary>
        public void Update(GameTime time)
        {
            _saleCountdown.Update();
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _buyCoinsBtn.Clicked += OnBuyBtnClicked;
    	}

        /// <summary>
        /// Plays the hint by posting "show", then waits for the show state to exit and posts "init"
        /// to return the button to its initial state.
        /// </summary>
        private void OnMGAPIndicatorBtnClicked()
        {
            _mgapIndicatorBtn.StateMachine.PostEvent(
                new ParamEvent<FastString>(SHOW_MGAP_BTN_HINT));

            AbstractState show = _mgapIndicatorBtn.StateMachine.FindStateById(SHOW_MGAP_BTN_HINT);
            // Declared before it is assigned, so the lambda can refer to itself and unsubscribe
            // after its first run.
            Action end = null;
            end = () =>
                {
                    show.Exited -= end;
                    _mgapIndicatorBtn.StateMachine.PostEvent(
                        new ParamEvent<FastString>(INIT_MGAP_BTN_HINT));
                };
            show.Exited += end;
        }

        private void OnBuyBtnClicked()
        {
            // Copying to a local makes the null check and the call use the same delegate, even if
            // a subscriber is removed in between.
            var handler = AcceptOfferClicked;
            if (handler != null)
            {
                handler(_gameOffer);
            }
        }

        protected override void Dispose(Boolean disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				// Only the three-argument constructor creates the content manager, hence the null
				// check.
				if (this._httpContentManager != null)
				{
					this._httpContentManager.Dispose();
				}
			}
		}

        /// <summary>
        /// This constructor leaves the HTTP content manager, countdown and feature checker unset.
        /// Initialize and Update use those fields; Dispose skips the unset content manager.
        /// </summary>
        public PersonalOfferPopup(IContentManager popupContentManager)
            : base(popupContentManager, "scenePersonalOffer.object")
        {
        }

        /// <summary>
        /// Looks up the scene's named objects by id; the other members use these fields without
        /// looking them up again.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._priceText = _sceneObject.FindById<TextSceneObject>("PriceText");
            this._timerText = _sceneObject.FindById<TextSceneObject>("TimerText");
            this._coinsText = _sceneObject.FindById<TextSceneObject>("CoinsText");
            this._statusPointText = _sceneObject.FindById<TextSceneObject>("StatusPointText");
            this._buyCoinsBtn = _sceneObject.FindById<Button>("BuyCoinsBtn");
            this._closeBtn = _sceneObject.FindById<Button>("CloseBtn");
            this._mgapIndicatorBtn = _sceneObject.FindById<Button>("mgap_indicator_btn");
            this._background = _sceneObject.FindById<SceneObject>("Background");
            this._mod = _sceneObject.FindById<SceneObject>("Mod");
        }
    }
}
