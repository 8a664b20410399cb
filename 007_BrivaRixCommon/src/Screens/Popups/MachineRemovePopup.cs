using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Asks whether to remove a downloaded machine from the device. Closes with true for remove,
    /// false for cancel or the close button.
    /// </summary>
    [SceneResource("Popups/sceneMachineRemove.object", ScreenConstructor.SharedCM)]
    public class MachineRemovePopup : Popup<bool>
    {
        private Button _removeBtn;
        private Button _cancelBtn;
        private TextSceneObject _machineName;

        public MachineRemovePopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneMachineRemove.object")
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
            _soundManager.Subscribe(_removeBtn);
            _soundManager.Subscribe(_cancelBtn);
            _removeBtn.Clicked += () => DoClose(true);
            _cancelBtn.Clicked += () => DoClose(false);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _removeBtn = _sceneObject.FindById<Button>(FastString.Make("RemoveBtn"));
            _cancelBtn = _sceneObject.FindById<Button>(FastString.Make("CancelBtn"));
            _machineName = _sceneObject.FindById<TextSceneObject>(FastString.Make("MachineName"));
        }
    }
}
