/*
 * Asks the player to rate the app, logs each step to Analytics and closes with a
 * CallToRatePopupResult. InitializeComponents finds the three choice buttons and their labels.
 * OnInitialized sets the label texts, registers the buttons for sounds and maps their clicks to
 * RateNow, No or Later after logging the matching event. Showing the popup logs a shown event, and
 * the base close action is handled exactly like Later.
 */
namespace BrivaRix.Common.Screens.Popups
{
    using Evtero;
    using Evtero.Scene;
    using Evtero.Content;
    using Evtero.SceneV2.Widgets;

    using Slots.Common.Analytics;

    /// <summary>
    /// Call to rate popup.
    /// </summary>
    public class CallToRatePopup : Popup<CallToRatePopupResult>
    {

        #region Interface Impemented Methods

        /// <summary>
        /// Method is calling when screen was initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_rateNowBtn);
            _soundManager.Subscribe(_noThanksBtn);
            _soundManager.Subscribe(_laterBtn);
            // The labels are set in code and override whatever text the scene holds for each
            // BtnName.
            _rateNowBtnName.Text = "RATE US!";
            _noThanksBtnName.Text = "NO, THANKS";
            _laterBtnName.Text = "LATER";
            _rateNowBtn.Clicked +=
                () =>
                    {
                        // Each handler logs its analytics event before DoClose; the caller learns
                        // the choice only from the result value.
                        Analytics.Instance.RateUsPopupRateClicked();
                        DoClose(CallToRatePopupResult.RateNow);
                    };

            _noThanksBtn.Clicked +=
                () =>
                    {
                        Analytics.Instance.RateUsPopupNoThanksClicked();
                        DoClose(CallToRatePopupResult.No);
                    };

            _laterBtn.Clicked +=
                () =>
                {
                    Analytics.Instance.RateUsPopupLaterClicked();
                    DoClose(CallToRatePopupResult.Later);
                };
        }

        public override void OnShow()
        {
            // The shown event is logged before the base OnShow runs.
            Analytics.Instance.RateUsPopupShown();
            base.OnShow();
        }

        protected override void OnClosePopupCliked()
        {
            // The close control reports the same analytics event and result as the Later button,
            // so callers cannot tell the two apart.
            Analytics.Instance.RateUsPopupLaterClicked();
            DoClose(CallToRatePopupResult.Later);
        }

        #endregion

        #region Constructors

        public CallToRatePopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneRateUs.object")
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Init SceneObjects.
        /// </summary>
        protected override void InitializeComponents()
        {
            _line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
            _titleText = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText"));
            // Each label is looked up within its own button because all three share the id
            // BtnName, and a scene-wide search would not tell them apart.
            _rateNowBtn = _sceneObject.FindById<Button>(FastString.Make("RateNowBtn"));
            _rateNowBtnName = _rateNowBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            _noThanksBtn = _sceneObject.FindById<Button>(FastString.Make("NoThanksBtn"));
            _noThanksBtnName = _noThanksBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            _laterBtn = _sceneObject.FindById<Button>(FastString.Make("LaterBtn"));
            _laterBtnName = _laterBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));

            _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
        }

        #endregion

        #region Private Fields

        private TextSceneObject _line0;
        private TextSceneObject _titleText;
        private Button _rateNowBtn;
        private Button _noThanksBtn;
        private Button _laterBtn;
        private TextSceneObject _rateNowBtnName;
        private TextSceneObject _noThanksBtnName;
        private TextSceneObject _laterBtnName;
        private Button _closeBtn;

        #endregion
    }
}
