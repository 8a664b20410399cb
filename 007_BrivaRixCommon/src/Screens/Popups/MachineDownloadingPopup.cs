using Evtero;
using Evtero.Content;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Tells that the machine is still downloading and can be played once it is done. Its OK
    /// button closes it with true.
    /// </summary>
    [SceneResource("Popups/sceneMachineDownloading.object", ScreenConstructor.SharedCM)]
    public class MachineDownloadingPopup : Popup<bool>
    {
        private Button _okBtn;

        public MachineDownloadingPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneMachineDownloading.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_okBtn);
            _okBtn.Clicked += () => DoClose(true);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _okBtn = _sceneObject.FindById<Button>(FastString.Make("OkBtn"));
        }
    }
}
