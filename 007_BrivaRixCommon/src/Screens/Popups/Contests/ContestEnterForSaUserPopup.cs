/*
 * Shows a contest entry notice with the player's name and a built-in avatar, and closes with
 * Unit.Nothing when Play Now is pressed. InitializeComponents finds the widgets, and OnInitialized
 * wires the button. SetName and SetAvatar write into those widgets, so they need
 * InitializeComponents to have run first. Both return the popup so the calls can be chained.
 */
namespace BrivaRix.Common.Screens.Popups.Contests {
    using Evtero;
    using Evtero.Scene;
    using Evtero.Content;
    using Evtero.SceneV2.Widgets;

    using BrivaRix.Common.Utils;
    using BrivaRix.Common.Screens.Popups;
    /// <summary>
    /// Contest enter popup for a user without a social account.
    /// </summary>
    public class ContestEnterForSaUserPopup : Popup<Unit>
    {

        #region Overrides Methods

        /// <summary>
        /// Method is calling when screen was initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_playNowBtn);
            _playNowBtn.Clicked +=
                () =>
                    {
                        // The popup carries no choice, so Unit.Nothing is its only result.
                        DoClose(Unit.Nothing);
                    };
        }

        #endregion

        #region Constructors

        public ContestEnterForSaUserPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneContestFbConnect.object")
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Init SceneObjects.
        /// </summary>
        protected override void InitializeComponents()
        {
            _nameText = _sceneObject.FindById<TTFSceneObject>(FastString.Make("NameText"));
            _titleText = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText"));
            _line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
            _playNowBtn = _sceneObject.FindById<Button>(FastString.Make("PlayNowBtn"));
            _btnName = _playNowBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            _icon = _sceneObject.FindById<SceneObject>(FastString.Make("Icon"));
            // The background is looked up under the icon object, so the Icon node must exist in
            // the scene.
            _bg = _icon.FindById<SceneObject>(FastString.Make("Bg"));
        }

        /// <summary>
        /// Returns this so calls chain, e.g. popup.SetName(name).SetAvatar(id).
        /// </summary>
        public ContestEnterForSaUserPopup SetName(string name)
        {
            _nameText.Text = name;
            return this;
        }

        public ContestEnterForSaUserPopup SetAvatar(int avatarId)
        {
            // BultinAvatarLoader puts the avatar for this numeric id onto the Icon holder.
            BultinAvatarLoader.AssingBultinAvatar(_icon, avatarId);
            return this;
        }
        #endregion

        #region Private Fields

        private TTFSceneObject _nameText;
        private TextSceneObject _titleText;
        private TextSceneObject _line0;
        private Button _playNowBtn;
        private TextSceneObject _btnName;
        private SceneObject _icon;
        private SceneObject _bg;

        #endregion
    }
}
