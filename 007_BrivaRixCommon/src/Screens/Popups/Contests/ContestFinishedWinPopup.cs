/*
 * Announces that a contest ended with a prize and plays an end sound when the popup is shown. It
 * closes with a result that carries the share checkbox state and whether a new contest was chosen.
 * OnInitialized checks the share box, preloads and loads the sound, and wires the play button. The
 * play button and the close action both read the checkbox at closing time and differ only in
 * PlayNewContest.
 */
namespace BrivaRix.Common.Screens.Popups.Contests {
    using System;

    using Evtero;
    using Evtero.Scene;
    using Evtero.Content;
    using Evtero.SceneV2.Widgets;

    using Slots.Common.Utils;
    using BrivaRix.Common.Utils;

    /// <summary>
    /// Contest finished with a win popup.
    /// </summary>
    public class ContestFinishedWinPopup : Popup<ContestFinishedWinPopupResult>
    {
        private const string SOUND_NAME = "ContestEnd.ogg";

        #region Overrides Methods

        /// <summary>
        /// Method is calling when screen was initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Share starts checked; the player can untick it before either close path reads it.
            _shareCheckbox.Down = true;
            _soundManager.Subscribe(this._playNewContestBtn);
            // The sound is preloaded and loaded during initialization so that OnShow can play it
            // at once.
            _soundManager.PreloadSound(SOUND_NAME);
            _soundManager.Load();
            _playNewContestBtn.Clicked += PlayNewContestBtnOnClicked;
        }

        protected override void OnClosePopupCliked()
        {
            // Closing without the play button still reports the checkbox state, with
            // PlayNewContest set to false.
            DoClose(new ContestFinishedWinPopupResult { Share = _shareCheckbox.Down, PlayNewContest = false });
        }

        public override void OnShow()
        {
            base.OnShow();
            // The sound starts after the base show has run.
            _soundManager.PlaySound(SOUND_NAME);
        }

        private void PlayNewContestBtnOnClicked()
        {
            DoClose(new ContestFinishedWinPopupResult { Share = _shareCheckbox.Down, PlayNewContest = true });
        }

        public void SetData(string contestName, int rank, long won)
        {
            this._line0.Text = string.Format("The {0} contest has ended", contestName);
            // The rank is inserted as a plain number, while the win amount below goes through
            // ToCommaSeparatedString.
            this._line1.Text = string.Format("You rank: {0}", rank);
            this._line2.Text = string.Format("You won: {0}", won.ToCommaSeparatedString());
        }
        #endregion

        #region Constructors

        public ContestFinishedWinPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneContestGenericPopup3.object")
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Init SceneObjects.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._line2 = this._sceneObject.FindById<TextSceneObject>(FastString.Make("line2"));
            this._line1 = this._sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
            this._shareText = this._sceneObject.FindById<TextSceneObject>(FastString.Make("ShareText"));
            this._line0 = this._sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
            this._playNewContestBtn = this._sceneObject.FindById<Button>(FastString.Make("PlayNewContestBtn"));
            // The label is searched inside the play button, so it is that button's own BtnName.
            this._btnName = _playNewContestBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            this._closeBtn = this._sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
            this._shareCheckbox = this._sceneObject.FindById<CheckBox>(FastString.Make("ShareCheckbox"));
        }
        #endregion

        #region Private Fields

        private TextSceneObject _line2;
        private TextSceneObject _line1;
        private TextSceneObject _shareText;
        private TextSceneObject _line0;
        private Button _playNewContestBtn;
        private TextSceneObject _btnName;
        private Button _closeBtn;
        private CheckBox _shareCheckbox;

        #endregion
    }
}
