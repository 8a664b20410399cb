/*
 * Shows an offer to unlock a slot machine, using per-game scene content when it exists and a
 * shared default scene otherwise. The constructor points the base popup at a game-specific folder
 * built from the subtype id. ValidateCustomContentManager then falls back to the supplied shared
 * content manager and a generic scene name when that folder has no scene. InitializeComponents
 * finds the widgets, and OnInitialized forwards unlock clicks to BuyMachineClicked. Initialize
 * fills the price, the machine icon and the status points, and null-checks the icon and
 * status-point objects so that scenes without them still work.
 */
namespace BrivaRix.Common.Screens.Popups
{
    using System.IO;

    using Evtero;
    using Slots.Common.Lobby.Model.Payments;
    using Evtero.Content;
    using Evtero.Scene;
    using Evtero.SceneV2.Widgets;

    using Slots.Common.Utils;
    using BrivaRix.Common.Utils;

    /// <summary>
    /// BuyMachinePopup.
    /// </summary>
    public class BuyMachinePopup : Popup<bool>
    {
        // Constants for sceneName
        private const string PATH = "Popups/UnlockGamePopUps/game{0}";

        #region Events Definition

        /// <summary>
        /// Sends when the unlock button is clicked.
        /// </summary>
        public event System.Action BuyMachineClicked;

        #endregion

        #region Constructors

        /// <summary>
        /// Optional; when it is null, Initialize leaves the icon holder as the scene provides it.
        /// </summary>
        private readonly IGameIconFactory _gameIconFactory;

        public BuyMachinePopup(IContentManager popupContentManager, IGameIconFactory gameIconFactory, int gameSubTypeId)
            : base(string.Format(PATH, gameSubTypeId), "scene.object", null)
        {
            _gameIconFactory = gameIconFactory;
            // This runs after the base constructor has set _contentManager and _sceneName from the
            // game path. For example, gameSubTypeId 12 gives the folder
            // Popups/UnlockGamePopUps/game12 and the scene scene.object.
            ValidateCustomContentManager(popupContentManager);
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Validate machine custom content, and if machine doesn't have custom content then we'll use default content
        /// </summary>
        /// <param name="popupContentManager">The popupContentManager.</param>
        private void ValidateCustomContentManager(IContentManager popupContentManager)
        {
            // The stream is opened only as an existence test; a null stream means the game folder
            // holds no scene file.
            using (Stream stream = _contentManager.OpenStream(_sceneName))
            {
                if (stream == null)
                {
                    // The game-specific manager is unloaded and disposed before it is replaced.
                    // From then on, the shared manager serves both own and shared content, and the
                    // generic scene name is loaded.
                    _contentManager.UnLoad();
                    _contentManager.Dispose();
                    _contentManager = popupContentManager;
                    _sharedContentManager = popupContentManager;
                    _sceneName = "sceneBuyMachine.object";
                }
            }
        }

        #endregion

        #region Interface Impemented Methods

        /// <summary>
        /// Inits the specified cost info.
        /// </summary>
        /// <param name="costInfo">The cost info.</param>
        /// <param name="totalRewardPoints"></param>
        public void Initialize(UnlockMachineCurrencyInfo costInfo, int totalRewardPoints = -1)
        {
            // The scene's button text is used as a format template with the cost in {0}. Because
            // it overwrites that template, a second call finds no placeholder and keeps the first
            // cost.
            _btnName.Text = string.Format(_btnName.Text, costInfo.cost);

            if (_gameIconFactory != null && _icon != null)
            {
                // Existing children are removed first so repeated calls leave a single icon, and
                // the icon is made non-touchable.
                var machineIcon = _gameIconFactory.GetMachineIcon(costInfo.gameSubTypeId);
                machineIcon.IsTouchable = false;
                _icon.RemoveAllChildren();
                _icon.AddChild(machineIcon);
            }

            if (_trsHolder != null)
            {
                // The default -1 means no reward points. The block is also switched off when the
                // scene has no status-point text. Otherwise the status text, like the button
                // label, is a template whose {0} gets the points through ToCommaSeparatedString.
                if (totalRewardPoints != -1 && _statusPointsText != null)
                {
                    _trsHolder.PostStateMachineEvent("trs_on");
                    _statusPointsText.Text = string.Format(_statusPointsText.Text, totalRewardPoints.ToCommaSeparatedString());
                }
                else
                {
                    _trsHolder.PostStateMachineEvent("trs_off");
                }
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Init SceneObjects.
        /// </summary>
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _unlockGameBtn = _sceneObject.FindById<Button>(FastString.Make("UnlockGameBtn"));
            _icon = _sceneObject.FindById<SceneObject>(FastString.Make("Icon"));
            _statusPointsText = _sceneObject.FindById<TextSceneObject>(FastString.Make("StatusPointsText"));
            // This lookup dereferences the unlock button, so that button must be in the scene,
            // unlike the icon and TRS holders that Initialize null-checks.
            _btnName = _unlockGameBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            _trsHolder = _sceneObject.FindById<SceneObject>(FastString.Make("TRS"));
        }

        /// <summary>
        /// Method is calling when screen was initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // The button is registered with the sound manager before its click is forwarded to
            // BuyMachineClicked, which is read at click time.
            _soundManager.Subscribe(_unlockGameBtn);

            _unlockGameBtn.Clicked +=
                () =>
                    {
                        BuyMachineClicked();
                    };
        }

        #endregion

        #region Nested Classes

        #endregion

        #region Protected Fields

        #endregion

        #region Private Fields

        private Button _unlockGameBtn;

        private SceneObject _icon;

        private SceneObject _trsHolder;

        private TextSceneObject _statusPointsText;

        private TextSceneObject _btnName;

        #endregion
    }
}
