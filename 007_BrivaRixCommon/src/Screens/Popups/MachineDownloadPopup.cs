using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Asks whether to download a machine before playing it. Closes with true for download, false
    /// for the close button.
    /// </summary>
    [SceneResource("Popups/sceneMachineDownload.object", ScreenConstructor.SharedCM)]
    public class MachineDownloadPopup : Popup<bool>
    {
        private Button _downloadBtn;
        private TextSceneObject _machineName;

        public MachineDownloadPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneMachineDownload.object")
        {
        }

        /// <summary>
        /// The name of the machine the popup asks about; set after the popup is loaded.
        /// </summary>
        public string MachineName
        {
            get { return _machineName.Text; }
            set { _machineName.Text = value; }
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_downloadBtn);
            _downloadBtn.Clicked += () => DoClose(true);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _downloadBtn = _sceneObject.FindById<Button>(FastString.Make("DownloadBtn"));
            _machineName = _sceneObject.FindById<TextSceneObject>(FastString.Make("MachineName"));
        }
    }
}
