/*
 * Greets a returning player, offers a Facebook connection and closes with ConnectToFacebook when
 * the connect button is pressed. InitializeComponents finds the connect button, the bonus text
 * inside it and the close button. OnInitialized wires the connect click, and SetBonus can then
 * show a coin reward.
 */
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Slots.Common.Utils;
using BrivaRix.Common.Utils;


namespace BrivaRix.Common.Screens.Popups
{
	public class HelloAgainPopup : Popup<HelloAgainPopupResult>
    {
        private static class FacebookButtonState
        {
            internal static readonly FastString Normal = FastString.Make("up");
            internal static readonly FastString WithBonus = FastString.Make("up2");
        }

	    private Button _connectBtn;
	    private TextSceneObject _bonus;
	    private Button _closeBtn;

	    protected override void OnInitialized()
        {
            base.OnInitialized();
            _connectBtn.Clicked += () => DoClose(HelloAgainPopupResult.ConnectToFacebook);
        }

        public void SetBonus(long facebookRewardCoins)
        {
	        // A reward of zero or less leaves both the bonus text and the button state untouched.
	        if (facebookRewardCoins <= 0)
	        {
		        return;
	        }
	        _bonus.Text = string.Format("+ ${0} Bonus", facebookRewardCoins.ToCommaSeparatedString());
	        // Switches the connect button to its "up2" state, the state defined for showing the
	        // bonus.
	        _connectBtn.PostStateMachineEvent(FacebookButtonState.WithBonus);
        }

        public HelloAgainPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneHelloAgain.object")
        {
        }

        protected override void InitializeComponents()
        {
            _connectBtn = _sceneObject.FindById<Button>(FastString.Make("ConnectBtn"));
	        _bonus = _connectBtn.FindById<TextSceneObject>(FastString.Make("bonus"));
            _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
        }
    }
}
