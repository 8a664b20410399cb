using Evtero;
using Evtero.Content;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Tells that this version of the game can no longer play. Its only button closes it with true,
    /// for the caller to open the update page; it has no close button.
    /// </summary>
    [SceneResource("Popups/sceneAppForceUpdate.object", ScreenConstructor.SharedCM)]
    public class AppForceUpdatePopup : Popup<bool>
    {
        private Button _updateBtn;

        public AppForceUpdatePopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneAppForceUpdate.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_updateBtn);
            _updateBtn.Clicked += () => DoClose(true);
        }

        /// <summary>
        /// Back does not dismiss a required update.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _updateBtn = _sceneObject.FindById<Button>(FastString.Make("UpdateBtn"));
        }
    }
}
