using Evtero;
using Evtero.Content;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Tells of a newer version of the game. Closes with true when the player chooses to update,
    /// false for later or the close button.
    /// </summary>
    [SceneResource("Popups/sceneAppSoftUpdate.object", ScreenConstructor.SharedCM)]
    public class AppSoftUpdatePopup : Popup<bool>
    {
        private Button _updateBtn;
        private Button _laterBtn;

        public AppSoftUpdatePopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneAppSoftUpdate.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_updateBtn);
            _soundManager.Subscribe(_laterBtn);
            _updateBtn.Clicked += () => DoClose(true);
            _laterBtn.Clicked += () => DoClose(false);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _updateBtn = _sceneObject.FindById<Button>(FastString.Make("UpdateBtn"));
            _laterBtn = _sceneObject.FindById<Button>(FastString.Make("LaterBtn"));
        }
    }
}
