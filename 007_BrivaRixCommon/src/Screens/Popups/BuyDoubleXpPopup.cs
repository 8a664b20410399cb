/*
 * Shows an offer to buy a timed XP multiplier and reports a buy click to whoever subscribes to
 * BuyDoubleXpClicked. InitializeComponents looks up the scene widgets by id once. OnInitialized
 * wires the buy button to the event. Initialize then writes the duration, price and status-point
 * bonus into those widgets, so it has to run after the scene is loaded. The click handler only
 * raises the event and never calls DoClose, so what happens after a buy is decided by the event's
 * handlers.
 */
namespace BrivaRix.Common.Screens.Popups
{
    using Evtero;
    using Slots.Common.Lobby.Model.Payments;
    using Evtero.Content;
    using Evtero.Scene;
    using Evtero.SceneV2.Widgets;

    using Slots.Common.Utils;

    using BrivaRix.Common.Utils;

    /// <summary>
    /// Buy double XP popup.
    /// </summary>
    [SceneResourceAttribute("Popups/sceneDoubleXpLevelUpFaster.object", ScreenConstructor.SharedCM)]
    public class BuyDoubleXpPopup : Popup<bool>
    {
        #region Events Definition

        /// <summary>
        /// Sends when the buy button is clicked.
        /// </summary>
        public event System.Action BuyDoubleXpClicked;

        #endregion

        #region Interface Impemented Methods

        /// <summary>
        /// Inits the specified cost info.
        /// </summary>
        /// <param name="costInfo">The cost info.</param>
        /// <param name="sp">The sp.</param>
        public void Initialize(XPMultiplierCurrencyInfo costInfo, int sp)
        {
            // The status-point block's state machine gets trs_on only for a positive bonus; zero
            // or a negative value posts trs_off.
            _trs.PostStateMachineEvent(sp > 0 ? "trs_on" : "trs_off");
            _statusPointsText.Text = string.Format("Purchase bonus: {0} Status Points", sp.ToCommaSeparatedString());

            _btnName.Text = "BUY";

            // Whole hours are shown as hours, anything else as raw minutes: 120 gives "2 Hours",
            // 90 gives "90 Minutes". A duration of 0 passes the modulo test and reads "0 Hours".
            _timeText.Text = costInfo.durationInMinutes % 60 == 0 ? string.Format("{0} Hours", costInfo.durationInMinutes / 60) : string.Format("{0} Minutes", costInfo.durationInMinutes);

            // F2 keeps two decimals, so a cost of 5 reads "$5.00". The format uses the current
            // culture's decimal separator.
            _priceText.Text = string.Format("${0:F2}", costInfo.cost);
        }

        #endregion

        #region OVerride Methods

        /// <summary>
        /// Method is calling when screen was initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // The lambda reads the event at click time, so handlers added after initialization
            // still receive clicks.
            this._buyBtn.Clicked +=
                () =>
                {
                    this.BuyDoubleXpClicked();
                };
        }

        public BuyDoubleXpPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneDoubleXpLevelUpFaster.object")
        {
        }

        /// <summary>
        /// Init SceneObjects.
        /// </summary>
        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // Each id must exist in the scene file given to the base constructor. Later methods
            // use these cached references instead of searching again.
            this._trs = this._sceneObject.FindById<SceneObject>(FastString.Make("TRS"));
            this._line1 = this._sceneObject.FindById<TextSceneObject>(FastString.Make("line2"));
            this._line0 = this._sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
            this._titleText0 = this._sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText0"));
            this._buyBtn = this._sceneObject.FindById<Button>(FastString.Make("CollectBtn"));
            this._closeBtn = this._sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
            // The label is searched inside the buy button rather than across the whole scene, so
            // it is that button's own BtnName.
            this._btnName = this._buyBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));

            this._priceText = this._sceneObject.FindById<TextSceneObject>(FastString.Make("PriceText"));
            this._timeText = this._sceneObject.FindById<TextSceneObject>(FastString.Make("TimeText"));
            this._statusPointsText = this._sceneObject.FindById<TextSceneObject>(FastString.Make("StatusPointsText"));
        }

        #endregion

        #region Nested Classes

        #endregion

        #region Protected Fields

        #endregion

        #region Private Fields

        private TextSceneObject _line1;
        private TextSceneObject _line0;
        private TextSceneObject _titleText1;
        private TextSceneObject _titleText0;
        private Button _buyBtn;
        private Button _closeBtn;
        private TextSceneObject _timeText;
        private TextSceneObject _priceText;
        private TextSceneObject _btnName;

        private SceneObject _trs;

        private TextSceneObject _statusPointsText;

        #endregion
    }
}
