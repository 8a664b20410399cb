using Evtero;
using Evtero.Content;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Tells that the game server is down for maintenance. Its retry button closes it with true,
    /// after which the caller checks the server again; it has no close button.
    /// </summary>
    [SceneResource("Popups/sceneMaintenance.object", ScreenConstructor.SharedCM)]
    public class MaintenanceModePopup : Popup<bool>
    {
        private Button _retryBtn;

        public MaintenanceModePopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneMaintenance.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_retryBtn);
            _retryBtn.Clicked += () => DoClose(true);
        }

        /// <summary>
        /// Back does not dismiss it: the game cannot go on while the server is down.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _retryBtn = _sceneObject.FindById<Button>(FastString.Make("RetryBtn"));
        }
    }
}
