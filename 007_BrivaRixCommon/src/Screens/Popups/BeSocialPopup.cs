using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// Asks the player to connect Facebook, with the reward for connecting. It closes with
    /// ConnectToFacebook, Why (the question button, which opens the why popup) or Cancel.
    /// </summary>
    [SceneResource("Popups/Social_features.object", ScreenConstructor.SharedCM)]
    public class BeSocialPopup : Popup<BeSocialPopupResult>
    {
        private static class FacebookButtonState
        {
            internal static readonly FastString WithBonus = FastString.Make("up2");
        }

        private Button _faqBtn;
        private Button _fConnectBtn;
        private TextSceneObject _bonus;

        public BeSocialPopup(IContentManager popupContentManager)
            : base(popupContentManager, "Social_features.object")
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_fConnectBtn);
            _soundManager.Subscribe(_faqBtn);
            _fConnectBtn.Clicked += () => DoClose(BeSocialPopupResult.ConnectToFacebook);
            _faqBtn.Clicked += () => DoClose(BeSocialPopupResult.Why);
        }

        /// <summary>
        /// A positive reward is shown on the connect button in its bonus look; otherwise the
        /// button stays as it is.
        /// </summary>
        public void SetBonus(long facebookRewardCoins)
        {
            if (facebookRewardCoins <= 0)
            {
                return;
            }
            _bonus.Text = string.Format("+ ${0} Bonus", facebookRewardCoins.ToCommaSeparatedString());
            _fConnectBtn.PostStateMachineEvent(FacebookButtonState.WithBonus);
        }

        protected override void OnClosePopupCliked()
        {
            DoClose(BeSocialPopupResult.Cancel);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _faqBtn = _sceneObject.FindById<Button>(FastString.Make("FaqBtn"));
            _fConnectBtn = _sceneObject.FindById<Button>(FastString.Make("FConnectBtn"));
            _bonus = _fConnectBtn.FindById<TextSceneObject>(FastString.Make("bonus"));
        }
    }
}
