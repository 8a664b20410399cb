/*
 * Shows the super-bonus try-again popup, whose single button is looked up by id in
 * InitializeComponents; OnInitialized then makes it close the popup with true.
 */
using Evtero.Content;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups.SuperBonus
{
    public sealed class TryAgainPopup : Popup<bool>
    {
        private Button _tryAgainButton;

        public TryAgainPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneSuperBonusTryAgain.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _tryAgainButton.Clicked +=()=>DoClose(true);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _tryAgainButton = _sceneObject.FindById<Button>("TryAgainBtn");
        }
    }
}
