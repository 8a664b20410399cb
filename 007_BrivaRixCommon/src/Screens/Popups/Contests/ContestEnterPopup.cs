/*
 * Welcomes the player into a named contest, showing the prize, the player count and the remaining
 * time. It closes with Unit.Nothing when OK is pressed. InitializeComponents finds the text fields
 * and buttons, and OnInitialized hides the fourth line on every platform except Android and wires
 * the OK button. SetData and SetTimeToFinish fill separate texts, so the timer can be refreshed
 * without rewriting the other values.
 */
namespace BrivaRix.Common.Screens.Popups.Contests {
    using Evtero;
    using Static = BrivaRix.Common.Static;
    using Slots.Common;
    using Evtero.Scene;
    using Evtero.Content;
    using Evtero.SceneV2.Widgets;

    using Slots.Common.Utils;

    using BrivaRix.Common.Screens.Popups;

    /// <summary>
    /// Contest enter popup.
    /// </summary>
    public class ContestEnterPopup : Popup<Unit> {

        #region Overrides Methods

        /// <summary>
        /// Method is calling when screen was initialized.
        /// </summary>
        protected override void OnInitialized() {
            base.OnInitialized();
            // line3 stays visible only when the device platform is Android.
            this._line3.Hidden = Static.DeviceInfo.PlatformType != Slots.Common.DeviceInfo.PlatformType.Android;
            _soundManager.Subscribe(this._okBtn);
            this._okBtn.Clicked +=
                () =>
                {
                    this.DoClose(Unit.Nothing);
                };
        }

        public void SetData(string contestName, long prize, long players)
        {
            // The contest name goes into the welcome sentence's {0} slot.
            this._line0.Text = string.Format("Welcome to the {0} contest", contestName);
            // The prize uses the shortened form, while the player count keeps full digits through
            // ToCommaSeparatedString.
            this._coinsText.Text = prize.ToShortenedString();
            this._playersText.Text = players.ToCommaSeparatedString();
        }

        /// <summary>
        /// ToTimeString converts the time value, and the method can be called again to refresh only
        /// the remaining-time text.
        /// </summary>
        public void SetTimeToFinish(double time)
        {
            this._timerText.Text = time.ToTimeString();
        }
        #endregion

        #region Constructors

        public ContestEnterPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneContestGenericPopup5.object")
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Init SceneObjects.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Each id must exist in sceneContestGenericPopup5.object for the setters and
            // OnInitialized to find their widgets.
            this._timerText = this._sceneObject.FindById<TextSceneObject>(FastString.Make("TimerText"));
            this._playersText = this._sceneObject.FindById<TextSceneObject>(FastString.Make("PlayersText"));
            this._coinsText = this._sceneObject.FindById<TextSceneObject>(FastString.Make("CoinsText"));
            this._okBtn = this._sceneObject.FindById<Button>(FastString.Make("OkBtn"));
            this._line0 = this._sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
            this._line1 = this._sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
            this._line2 = this._sceneObject.FindById<TextSceneObject>(FastString.Make("line2"));
            this._line3 = this._sceneObject.FindById<TextSceneObject>(FastString.Make("line3"));
            this._closeBtn = this._sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
        }
        #endregion

        #region Private Fields

        private TextSceneObject _timerText;
        private TextSceneObject _line1;
        private TextSceneObject _playersText;
        private TextSceneObject _coinsText;
        private TextSceneObject _line0;
        private TextSceneObject _line2;
        private TextSceneObject _line3;
        private Button _okBtn;
        private Button _closeBtn;
        #endregion
    }
}
