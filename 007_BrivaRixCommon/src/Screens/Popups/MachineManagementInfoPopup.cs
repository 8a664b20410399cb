using Evtero;
using Evtero.Content;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Tells how downloaded machines are managed: a long tap on a machine removes it from the
    /// device to free space, and it downloads again when played. Its OK button closes it with true.
    /// </summary>
    [SceneResource("Popups/sceneMachineManagementInfo.object", ScreenConstructor.SharedCM)]
    public class MachineManagementInfoPopup : Popup<bool>
    {
        private Button _okBtn;

        public MachineManagementInfoPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneMachineManagementInfo.object")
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
