using Evtero;
using Evtero.Content;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Offers to finish a bonus game that was cut off. Closes with true when the player goes on to
    /// it, false for the close button.
    /// </summary>
    [SceneResource("Popups/sceneBonusRecovery.object", ScreenConstructor.SharedCM)]
    public class BonusRecoveryPopup : Popup<bool>
    {
        private Button _continueBtn;

        public BonusRecoveryPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneBonusRecovery.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_continueBtn);
            _continueBtn.Clicked += () => DoClose(true);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _continueBtn = _sceneObject.FindById<Button>(FastString.Make("ContinueBtn"));
        }
    }
}
