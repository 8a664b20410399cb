/*
 * Shows a popup offering up to six coin packages from a payment page, downloads a background
 * sprite and a selection-marker sprite over HTTP, and raises BuyCoinsClicked with the package
 * whose row holds the marker. InitializeComponents binds fields to scene objects by id.
 * OnInitialized detaches the built-in default sprites, builds the six rows and wires their clicks.
 * Initialize reads _background, _radioBtn0 and the rows those two steps produce, so it depends on
 * both having run. Scene-tree changes are passed to Static.Game.Marshal, and _selectedIndex with
 * _spriteRadioButton record which row currently carries the marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using Evtero;
using Evtero.Content;
using Evtero.Events;
using Evtero.Graphics;
using Evtero.Input;
using Evtero.SceneV2;
using Evtero.SceneV2.Widgets;
using Evtero.Scene;
using Slots.Common.Cache;
using Slots.Common.Content;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Payments;
using BrivaRix.Common.Screens.Popups.TotalRewardSocial;
using BrivaRix.Common.Utils;
using Slots.Common.Utils;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Managers.TotalReward;
using System.Xml.Linq;
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;
using BrivaRix.Common.EventStreaming;
using System.Threading.Tasks;
using BrivaRix.Common.FeaturesChecker;

namespace BrivaRix.Common.Screens.Popups
{
	/// <summary>
	/// The popup's result type is bool; closing through the close button completes it with false.
	/// </summary>
	public class BuyCoinsPopup : Popup<bool>
	{
		public event Action<CoinsCurrencyInfo> BuyCoinsClicked;

		/// <summary>
		/// Groups the five widgets of one package row so Initialize can fill them by index and hide
		/// all five together when there are fewer packages than rows.
		/// </summary>
		internal class CurrencyCostLine
		{
			public Button Radio { get; set; }
			public TextSceneObject Amount { get; set; }
			public TextSceneObject Discount { get; set; }
			public TextSceneObject Total { get; set; }
			public TextSceneObject Price { get; set; }

			public void Visible(bool value)
			{
				Radio.Visible = value;
				Amount.Visible = value;
				Discount.Visible = value;
				Total.Visible = value;
				Price.Visible = value;
			}
		}

		/// <summary>
		/// State ids posted to the indicator button's state machine; the "show" id is also used to
		/// look up the state whose exit triggers the return to "init".
		/// </summary>
		private const string SHOW_MGAP_BTN_HINT = "show";
		private const string INIT_MGAP_BTN_HINT = "init";

		/// <summary>
		/// Row i pairs with radio button i and with _currencyInfos[i]; OnInitialized adds them in
		/// order 0 to 5.
		/// </summary>
		private readonly List<CurrencyCostLine> _currencyCostLines;
		private readonly HttpContentManager _httpContentManager;

		/// <summary>
		/// -1 means no row has the marker sprite attached; CheckRadio and Initialize test it before
		/// calling RemoveChild.
		/// </summary>
		private int _selectedIndex = -1;

		private PaymentPage _paymentPage;
		private List<CoinsCurrencyInfo> _currencyInfos;

		private SpriteSceneObject _spriteBackground;
		private SpriteSceneObject _spriteRadioButton;
		/// <summary>
		/// Only assigned when the page supplies the matching XML, so a later Initialize without it
		/// reuses the previous URL.
		/// </summary>
		private string _backgroundUrl;
		private string _radioUrl;

		/// <summary>
		/// Set by the ResourceLoadFailed handler and cleared at the start of each Initialize.
		/// </summary>
		private bool _loadingFailed;

		/// <summary>
		/// Taken from the scene in OnInitialized and used in Initialize in place of a downloaded
		/// sprite that ends up without a frame sheet.
		/// </summary>
		private SpriteSceneObject _defaultSpriteRadioButton;
		private SpriteSceneObject _defaultSpriteBackground;

		private TotalRewardController _totalRewardController;
		private FeaturesChecker.FeaturesChecker _featureChecker;

		private Button _radioBtn5;
		private Button _radioBtn4;
		private Button _radioBtn3;
		private Button _radioBtn2;
		private Button _radioBtn1;
		private Button _radioBtn0;
		private Button _buyCoinsBtn;
		private Button _closeBtn;
		private Button _mgapIndicatorBtn;
		private TextSceneObject _levelText;
		private SceneObject _level;
		private SceneObject _test;
		private SceneObject _trlabel;
		private TextSceneObject _percentText5;
		private TextSceneObject _percentText4;
		private TextSceneObject _percentText3;
		private TextSceneObject _percentText2;
		private TextSceneObject _percentText1;
		private TextSceneObject _percentText0;
		private TextSceneObject _currency5;
		private TextSceneObject _currency4;
		private TextSceneObject _currency3;
		private TextSceneObject _currency2;
		private TextSceneObject _currency1;
		private TextSceneObject _currency0;
		private TextSceneObject _priceText5;
		private TextSceneObject _totalText5;
		private TextSceneObject _amauntText5;
		private TextSceneObject _priceText4;
		private TextSceneObject _totalText4;
		private TextSceneObject _amauntText4;
		private TextSceneObject _priceText3;
		private TextSceneObject _totalText3;
		private TextSceneObject _amauntText3;
		private TextSceneObject _priceText2;
		private TextSceneObject _totalText2;
		private TextSceneObject _amauntText2;
		private TextSceneObject _priceText1;
		private TextSceneObject _totalText1;
		private TextSceneObject _amauntText1;
		private TextSceneObject _priceText0;
		private TextSceneObject _totalText0;
		private TextSceneObject _amauntText0;
		private TextSceneObject _earnsText;
		private TextSceneObject _statusPointsText;
		private TextSceneObject _percentTrsText;
		private SceneObject _itembg;
		private SceneObject _background;
		private SceneObject _backgroundDefault;
		private SceneObject _radioBtnDefault;

		public BuyCoinsPopup(IContentManager sharedContentManager, CacheManager streamManager, FeaturesChecker.FeaturesChecker featureChecker):
			base(sharedContentManager, "sceneBuyCoins.object")
		{
			_currencyCostLines = new List<CurrencyCostLine>();
			// The popup creates this manager, subscribes to its failure event and disposes it in
			// Dispose.
			_httpContentManager = new HttpContentManager(Static.Game, streamManager);
			_httpContentManager.ResourceLoadFailed += OnHttpContentManagerResourceLoadFailed;
			_featureChecker = featureChecker;
		}

		/// <summary>
		/// Throws InvalidOperationException for a null page, after the reward controller has
		/// already been stored. The sprite downloads are started first and awaited only after the
		/// rows are filled, so loading overlaps with the text setup.
		/// </summary>
		public async Task Initialize(PaymentPage paymentPage, int userLevel, TotalRewardController totalRewardController)
		{
			_totalRewardController = totalRewardController;

			_paymentPage = paymentPage;
			if (_paymentPage == null)
			{
				throw new InvalidOperationException("PaymentPage is null.");
			}

			if (_paymentPage.localizedImageUrlXml != null)
			{
				var urlXml = XDocument.Parse(_paymentPage.localizedImageUrlXml);
				// The first element named "small" anywhere in the XML gives the URL; if there is
				// none, XPathSelectElement returns null and reading Value throws.
				this._backgroundUrl = urlXml.XPathSelectElement("//small").Value;
			}

			var background = new SpriteSceneObject(SceneObject.Game, _httpContentManager, _backgroundUrl);
			background.Sprite.DimensionSource = DimensionSource.Frame;
			// Taking the placeholder's size makes the downloaded image occupy the same area as the
			// scene's Background object.
			background.Model.Size = this._background.Model.Size;

			if (_paymentPage.commonImageUrlXml != null)
			{
				var urlXml = XDocument.Parse(_paymentPage.commonImageUrlXml);
				this._radioUrl = urlXml.XPathSelectElement("//radioUrl").Value;
			}

			var radioButton = new SpriteSceneObject(SceneObject.Game, _httpContentManager, _radioUrl);
			radioButton.Sprite.DimensionSource = DimensionSource.Frame;
			// Starts at the size of row 0's radio button; CheckRadio resizes it to whichever row
			// it is attached to.
			radioButton.Model.Size = this._radioBtn0.Model.Size;

			_loadingFailed = false;

			var loadTask = Task.WhenAll(new[]
			{
				background.LoadAsync(),
				radioButton.LoadAsync()
			});

			// The rows are filled from this typed list, while the count checks below read the
			// page's raw currencyInfos.
			_currencyInfos = _paymentPage.GetCurrencyInfos<CoinsCurrencyInfo>();

			// Fewer packages than rows is reported as an impression failure, but the popup still
			// shows the rows it can fill.
			if (_paymentPage.currencyInfos.Count < _currencyCostLines.Count)
			{
				var eventInfo = new BrivaRixEventInfo(BrivaRixEventNames.PAYMENT_PAGE_IMPRESSION_FAIL)
					.info("WrongCurrencyCostLinesCount");
				EventStream.PostEvent(eventInfo);
			}

			// Example: 4 packages and 6 rows give 4, so rows 0 to 3 are filled and rows 4 and 5
			// are hidden; with 8 packages only the first 6 are shown.
			int lineCount = Math.Min(_paymentPage.currencyInfos.Count, _currencyCostLines.Count);

			// Stays 0 when no shown package is flagged default; if rows 1 and 3 are both flagged,
			// the loop ends with 3.
			int defIndex = 0;

			for (int i = 0; i < _currencyCostLines.Count; ++i)
			{
				if (i < lineCount)
				{
					_currencyCostLines[i].Amount.Text = _currencyInfos[i].quantity.ToCommaSeparatedString();
					// A discount of 15 is shown as "15%", while the price below is formatted with
					// the current culture.
					_currencyCostLines[i].Discount.Text = _currencyInfos[i].discount.ToCommaSeparatedString() + "%";
					_currencyCostLines[i].Total.Text = _currencyInfos[i].quantityWithDiscount.ToCommaSeparatedString();
					_currencyCostLines[i].Price.Text = _currencyInfos[i].cost.ToString(System.Globalization.CultureInfo.CurrentCulture);
					if (_currencyInfos[i].isDefault)
					{
						defIndex = i;
					}

				}
				else
				{
					_currencyCostLines[i].Visible(false);
				}
			}

			// Clears the marker left on a row by an earlier Initialize, so CheckRadio later starts
			// from the no-selection state.
			if (_selectedIndex != -1 && _spriteRadioButton != null)
			{
				Static.Game.Marshal(() =>
				{
					_currencyCostLines[_selectedIndex].Radio.RemoveChild(_spriteRadioButton);
				});

				_selectedIndex = -1;
				_spriteRadioButton = null;
			}

			if (_spriteBackground != null)
			{
				Static.Game.Marshal(() =>
				{
					this._background.RemoveChild(_spriteBackground);
				});
				_spriteBackground = null;
			}

			// The shared sprite fields are replaced only after both downloads finish.
			await loadTask;

			_spriteBackground = background;
			_spriteRadioButton = radioButton;

			// A sprite without a frame sheet is treated as not loaded and swapped for the scene's
			// default, when one was captured.
			if (_spriteBackground.Sprite.SpriteFrameSheet == null && _defaultSpriteBackground != null)
				_spriteBackground = _defaultSpriteBackground;

			if (_spriteRadioButton.Sprite.SpriteFrameSheet == null && _defaultSpriteRadioButton != null)
				_spriteRadioButton = _defaultSpriteRadioButton;

			Static.Game.Marshal(() =>
			{
				_background.AddChild(_spriteBackground);
			});

			// Resets the reward label before CheckRadio, which switches it to a status state only
			// when the default package earns status points.
			_trlabel.PostStateMachineEvent("default");

			// Places the marker on the default package and updates the status-points texts for its
			// cost.
			CheckRadio(defIndex);
			_levelText.Text = string.Format("LEVEL {0}", userLevel);

			// The indicator button may be absent from the scene; when present it is shown and
			// wired only while the after-purchase mini game feature is enabled.
			if (this._mgapIndicatorBtn != null)
			{
				if (_featureChecker.IsEnabled(FeatureType.MiniGameAfterPurchase))
				{
					_mgapIndicatorBtn.Clicked += this.OnMGAPIndicatorBtnClicked;
					_mgapIndicatorBtn.Visible = true;
				}
				else
				{
					_mgapIndicatorBtn.Visible = false;
				}
			}
		}

		/// <summary>
		/// Posts "show", then waits for the "show" state to be exited and posts "init", so each
		/// click plays the hint once and returns it to its initial state. The handler is declared
		/// as null first so the lambda can refer to itself and remove itself from Exited on its
		/// first run.
		/// </summary>
		private void OnMGAPIndicatorBtnClicked()
		{
			this._mgapIndicatorBtn.StateMachine.PostEvent(new ParamEvent<FastString>(SHOW_MGAP_BTN_HINT));
			var show = this._mgapIndicatorBtn.StateMachine.FindStateById(SHOW_MGAP_BTN_HINT);
			Action end = null;
			end = new Action(() =>
			{
				show.Exited -= end;

				this._mgapIndicatorBtn.StateMachine.PostEvent(new ParamEvent<FastString>(INIT_MGAP_BTN_HINT));
			});
			show.Exited += end;
		}

		protected override void OnInitialized()
		{
			base.OnInitialized();

			// NOTE: Radio button is initialized as default, 
			// to avoid missing button issue on UI emulator.
			var defButton = _sceneObject.FindById<SceneObject>(FastString.Make("RadioBtnDefault"));
			// Only the default button's first component is kept as the fallback sprite; it and the
			// holder object are then taken out of the scene.
			if (defButton != null)
			{
				if(defButton.Components.All.Count > 0)
				{
					this._defaultSpriteRadioButton = defButton.Components.All[0] as SpriteSceneObject;
					Static.Game.Marshal(() =>
					{
						defButton.RemoveChild(_defaultSpriteRadioButton);
					});
				}
				Static.Game.Marshal(() =>
				{
					_sceneObject.RemoveChild(defButton);
				});
			}

			// Same handling for the background: the first component becomes the fallback sprite
			// and the holder is removed.
			var defBackground = _sceneObject.FindById<SceneObject>(FastString.Make("BackgroundDefault"));
			if (defBackground != null)
			{
				if(defBackground.Components.All.Count > 0)
				{
					this._defaultSpriteBackground = defBackground.Components.All[0] as SpriteSceneObject;
					Static.Game.Marshal(() =>
					{
						defBackground.RemoveChild(_defaultSpriteBackground);
					});
				}
				Static.Game.Marshal(() =>
				{
					_sceneObject.RemoveChild(defBackground);
				});
			}
				
			// Clearing first keeps the list at exactly six rows if OnInitialized runs again.
			_currencyCostLines.Clear();
			_currencyCostLines.Add(new CurrencyCostLine {Radio = _radioBtn0, Amount = _amauntText0, Discount = _percentText0, Total = _totalText0, Price = _priceText0});
			_currencyCostLines.Add(new CurrencyCostLine {Radio = _radioBtn1, Amount = _amauntText1, Discount = _percentText1, Total = _totalText1, Price = _priceText1});
			_currencyCostLines.Add(new CurrencyCostLine {Radio = _radioBtn2, Amount = _amauntText2, Discount = _percentText2, Total = _totalText2, Price = _priceText2});
			_currencyCostLines.Add(new CurrencyCostLine {Radio = _radioBtn3, Amount = _amauntText3, Discount = _percentText3, Total = _totalText3, Price = _priceText3});
			_currencyCostLines.Add(new CurrencyCostLine {Radio = _radioBtn4, Amount = _amauntText4, Discount = _percentText4, Total = _totalText4, Price = _priceText4});
			_currencyCostLines.Add(new CurrencyCostLine {Radio = _radioBtn5, Amount = _amauntText5, Discount = _percentText5, Total = _totalText5, Price = _priceText5});

			// Each lambda captures a constant row index, so a click selects that row through
			// CheckRadioClicked.
			_radioBtn0.Clicked += new Action(() => CheckRadioClicked(0));
			_radioBtn1.Clicked += new Action(() => CheckRadioClicked(1));
			_radioBtn2.Clicked += new Action(() => CheckRadioClicked(2));
			_radioBtn3.Clicked += new Action(() => CheckRadioClicked(3));
			_radioBtn4.Clicked += new Action(() => CheckRadioClicked(4));
			_radioBtn5.Clicked += new Action(() => CheckRadioClicked(5));

			// The buy button gets its click sound from the sound manager subscription; radio rows
			// play theirs explicitly in CheckRadioClicked.
			_soundManager.Subscribe(_buyCoinsBtn);
			_buyCoinsBtn.Clicked += new Action(OnBuyCoinsBtnClicked);
		}

		private void CheckRadioClicked(int index)
		{
			_soundManager.PlayButtonClick();
			CheckRadio(index);
		}

		/// <summary>
		/// Inside one marshalled call it detaches the marker from the previous row, records the new
		/// index, sizes the marker to that row's button, attaches it and updates the status points.
		/// The index must be below the number of filled rows, since _currencyInfos is read at that
		/// index, and _spriteRadioButton must already be set by Initialize.
		/// </summary>
		private void CheckRadio(int index)
		{
			Static.Game.Marshal(() =>
			{
				if (_selectedIndex != -1)
				{
					this._currencyCostLines[_selectedIndex].Radio.RemoveChild(_spriteRadioButton);
				}
					
				_selectedIndex = index;
				this._spriteRadioButton.Model.Size = this._currencyCostLines[_selectedIndex].Radio.Model.Size;
				this._currencyCostLines[_selectedIndex].Radio.AddChild(this._spriteRadioButton);

				NotifyAboutStatusPoints(_currencyInfos[_selectedIndex].cost);
			});
		}

		/// <summary>
		/// Shows the status-points state only when the reward controller is enabled and the
		/// purchase earns more than zero points; every other case sets the label to "default".
		/// </summary>
		private void NotifyAboutStatusPoints(double cost)
		{
			if (_totalRewardController.IsEnabled)
			{
				var statusPointsAmount = _totalRewardController.GetStatusPointsAmountForPurchase(cost);
				if (statusPointsAmount > 0)
				{
					_trlabel.PostStateMachineEvent(_totalRewardController.CurrentStatus.ToStateString());
					var trsMultiplierText = _paymentPage.trsMultiplier;
					// Example: a multiplier of 1.25 gives (0.25 * 100) = 25 and the text "+25%"; a
					// multiplier of 1.0 gives 0 and an empty text. The cast truncates any
					// fraction.
					var multiplierPercentage = (int) ((trsMultiplierText - 1) * 100d);
					_percentTrsText.Text = multiplierPercentage > 0 ? string.Format("+{0}%", multiplierPercentage) : string.Empty;
					_statusPointsText.Text = _totalRewardController.GetStatusPointsAmountForPurchase(cost).ToCommaSeparatedString() + " Status Points";
					return;
				}
			}
			_trlabel.PostStateMachineEvent("default");
		}

		/// <summary>
		/// Does nothing when no row is selected. The event is copied to a local before the null
		/// check so a handler removed between the check and the call cannot leave it null.
		/// </summary>
		private void OnBuyCoinsBtnClicked()
		{
			if (_selectedIndex != -1)
			{
				var buyCoinsClicked = this.BuyCoinsClicked;
				if (buyCoinsClicked != null)
				{
					buyCoinsClicked.Invoke(_currencyInfos[_selectedIndex]);
				}
				// NOTE: not close popup, because purchase can fail, and user has to
				// try again. And because this popup is shown after level up,
				// all his progress will be lost.
			}
		}

		/// <summary>
		/// Only records that a download failed; the resource name is not used.
		/// </summary>
		private void OnHttpContentManagerResourceLoadFailed(string resourceName)
		{
			_loadingFailed = true;
		}

		/// <summary>
		/// The content manager is unsubscribed and disposed only on an explicit dispose, and the
		/// null check covers the overload that never creates one.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing && _httpContentManager != null)
			{
				_httpContentManager.ResourceLoadFailed -= OnHttpContentManagerResourceLoadFailed;
				_httpContentManager.Dispose();
			}
		}

		/// <summary>
		/// Closes the popup with false as its result.
		/// </summary>
		protected override void OnClosePopupCliked()
		{
			DoClose(false);
		}

		/// <summary>
		/// This overload leaves _httpContentManager and _featureChecker null. Initialize uses both
		/// of them; Dispose skips the unset content manager.
		/// </summary>
		public BuyCoinsPopup(Evtero.Content.IContentManager popupContentManager) : 
				base(popupContentManager, "sceneBuyCoins.object")
		{
		}

		/// <summary>
		/// Binds fields to scene objects by id without checking the results, so a missing id leaves
		/// its field null; of these, only the indicator button is tested for null before use.
		/// </summary>
		protected override void InitializeComponents()
		{
			base.InitializeComponents();

			this._earnsText = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("EarnsText"));
			this._statusPointsText = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("StatusPointsText"));

			_radioBtn5 = _sceneObject.FindById<Button>(Evtero.FastString.Make("RadioBtn5"));
			_radioBtn4 = _sceneObject.FindById<Button>(Evtero.FastString.Make("RadioBtn4"));
			_radioBtn3 = _sceneObject.FindById<Button>(Evtero.FastString.Make("RadioBtn3"));
			_radioBtn2 = _sceneObject.FindById<Button>(Evtero.FastString.Make("RadioBtn2"));
			_radioBtn1 = _sceneObject.FindById<Button>(Evtero.FastString.Make("RadioBtn1"));
			_radioBtn0 = _sceneObject.FindById<Button>(Evtero.FastString.Make("RadioBtn0"));
			_buyCoinsBtn = _sceneObject.FindById<Button>(Evtero.FastString.Make("BuyCoinsBtn"));
			_mgapIndicatorBtn = _sceneObject.FindById<Button>(Evtero.FastString.Make("mgap_indicator_btn"));
			_closeBtn = _sceneObject.FindById<Button>(Evtero.FastString.Make("CloseBtn"));
			_levelText = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("LevelText"));
			_level = _sceneObject.FindById<SceneObject>(Evtero.FastString.Make("Level"));
			_test = _sceneObject.FindById<SceneObject>(Evtero.FastString.Make("Test"));
			_trlabel = _sceneObject.FindById<SceneObject>(Evtero.FastString.Make("TRLabel"));
			_percentText5 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("PercentText5"));
			_percentText4 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("PercentText4"));
			_percentText3 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("PercentText3"));
			_percentText2 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("PercentText2"));
			_percentText1 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("PercentText1"));
			_percentText0 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("PercentText0"));
			_currency5 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("currency5"));
			_currency4 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("currency4"));
			_currency3 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("currency3"));
			_currency2 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("currency2"));
			_currency1 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("currency1"));
			_currency0 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("currency0"));
			_priceText5 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("PriceText5"));
			_totalText5 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("TotalText5"));
			_amauntText5 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("AmauntText5"));
			_priceText4 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("PriceText4"));
			_totalText4 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("TotalText4"));
			_amauntText4 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("AmauntText4"));
			_priceText3 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("PriceText3"));
			_totalText3 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("TotalText3"));
			_amauntText3 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("AmauntText3"));
			_priceText2 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("PriceText2"));
			_totalText2 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("TotalText2"));
			_amauntText2 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("AmauntText2"));
			_priceText1 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("PriceText1"));
			_totalText1 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("TotalText1"));
			_amauntText1 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("AmauntText1"));
			_priceText0 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("PriceText0"));
			_totalText0 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("TotalText0"));
			_amauntText0 = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("AmauntText0"));
			_itembg = _sceneObject.FindById<SceneObject>(Evtero.FastString.Make("Itembg"));
			_background = _sceneObject.FindById<SceneObject>(Evtero.FastString.Make("Background"));
			// The same default objects are looked up again in OnInitialized, which removes them
			// from the scene.
			_backgroundDefault = _sceneObject.FindById<SceneObject>(Evtero.FastString.Make("BackgroundDefault"));
			_radioBtnDefault = _sceneObject.FindById<SceneObject>(Evtero.FastString.Make("RadioBtnDefault"));
			this._percentTrsText = _sceneObject.FindById<TextSceneObject>(Evtero.FastString.Make("PercentTrsText"));
		}
	}
}
