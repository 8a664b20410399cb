/*
 * Tells the player that a contest has ended and shows their rank. It closes with PlayNewContest or
 * BackToGame depending on which of the two buttons is pressed. InitializeComponents finds the
 * widgets, and OnInitialized registers both buttons for sounds and maps their clicks to results.
 * SetData writes the contest name and rank into two text lines.
 */
namespace BrivaRix.Common.Screens.Popups.Contests {
    using System.Linq;

    using Evtero;
    using Evtero.Scene;
    using Evtero.Content;
    using Evtero.SceneV2.Widgets;

    using BrivaRix.Common.Utils;
    using Slots.Common.Utils;

    /// <summary>
    /// Contest finished popup.
    /// </summary>
    public class ContestFinishedPopup : Popup<ContestFinishedPopupResult>
    {

        #region Overrides Methods

        /// <summary>
        /// Method is calling when screen was initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_playNewContestBtn);
            _soundManager.Subscribe(_backToGameBtn);
            _playNewContestBtn.Clicked +=
                () =>
                    {
                        DoClose(ContestFinishedPopupResult.PlayNewContest);
                    };

            _backToGameBtn.Clicked +=
                () =>
                    {
                        DoClose(ContestFinishedPopupResult.BackToGame);
                    };
        }

        public void SetData(string contestName, int rank)
        {
            // The contest name fills {0} of the ended sentence on line0.
            _line0.Text = string.Format("The {0} contest has ended", contestName);
            // The rank goes through ToCommaSeparatedString here, while the win popup inserts the
            // raw number.
            _line1.Text = string.Format("You rank: {0}", rank.ToCommaSeparatedString());
        }
        #endregion

        #region Constructors

        public ContestFinishedPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneContestGenericPopup2.object")
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Init SceneObjects.
        /// </summary>
        protected override void InitializeComponents()
        {
            _line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
            _line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
            _backToGameBtn = _sceneObject.FindById<Button>(FastString.Make("BackToGameBtn"));
            // FindAllById gathers every BtnName under the back button, and ToArray evaluates the
            // search once so later reads do not repeat it.
            _btnName = _backToGameBtn.FindAllById<TextSceneObject>(FastString.Make("BtnName")).ToArray();
            _playNewContestBtn = _sceneObject.FindById<Button>(FastString.Make("PlayNewContestBtn"));
            _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
        }

        #endregion

        #region Private Fields

        private TextSceneObject _line1;
        private TextSceneObject _line0;
        private Button _backToGameBtn;
        private TextSceneObject[] _btnName;
        private Button _playNewContestBtn;
        private Button _closeBtn;

        #endregion
    }
}
