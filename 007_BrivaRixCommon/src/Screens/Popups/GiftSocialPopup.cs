/*
 * Asks the player to connect to Facebook before collecting gifts, and closes with
 * ConnectToFacebook or Cancel. InitializeComponents looks up the scene widgets, including the
 * texts nested inside the connect button. OnInitialized then wires the connect click, hides the
 * FAQ button and fills in the fixed wording. SetBonus can be called afterwards to advertise a coin
 * reward on the connect button.
 */
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Content;
using Evtero.Events;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Slots.Common.Utils;
using System;


namespace BrivaRix.Common.Screens.Popups
{
    [SceneResource("Popups/Social_features.object", ScreenConstructor.SharedCM)]
    public class GiftSocialPopup : Popup<BeSocialPopupResult>
    {
        /// <summary>
        /// Names of the connect button's state-machine states; "up2" is the one posted when a bonus
        /// is shown.
        /// </summary>
        private static class FacebookButtonState
        {
            internal static readonly FastString Normal = FastString.Make("up");
            internal static readonly FastString WithBonus = FastString.Make("up2");
        }

        private TextSceneObject _line1;
        private TextSceneObject _line0;
        private TextSceneObject _titleText;
        private Button _faqBtn;
        private Button _fConnectBtn;
        private Button _closeBtn;
        private TextSceneObject _bonus;
        private TextSceneObject _ftext;
        private TextSceneObject _btnName;

        protected override void OnInitialized()
        {
            base.OnInitialized();

            _soundManager.Subscribe(_fConnectBtn);
            _fConnectBtn.Clicked += ConnectBtnOnClicked;
            _faqBtn.Hidden = true;
            _titleText.Text = "ALMOST THERE";
            _line0.Text = "Connect to Facebook";
            _line1.Text = "to collect your gifts.";
        }


        private void ConnectBtnOnClicked()
        {
            DoClose(BeSocialPopupResult.ConnectToFacebook);
        }

        /// <summary>
        /// Overrides the base close handler so that dismissing the popup reports Cancel.
        /// </summary>
        protected override void OnClosePopupCliked()
        {
            DoClose(BeSocialPopupResult.Cancel);
        }

        public void SetBonus(long facebookRewardCoins)
        {
            // A reward of zero or less returns early, leaving the bonus label and the button state
            // as the scene defines them.
            if (facebookRewardCoins <= 0)
            {
                return;
            }
            // The $ is a literal character in this format string, so the label reads "+ $", then
            // the comma-separated amount, then " Bonus".
            _bonus.Text = string.Format("+ ${0} Bonus", facebookRewardCoins.ToCommaSeparatedString());
            _fConnectBtn.PostStateMachineEvent(FacebookButtonState.WithBonus);
        }

        public GiftSocialPopup(IContentManager popupContentManager)
            : base(popupContentManager, "Social_features.object")
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
            _line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
            _titleText = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText"));
            _faqBtn = _sceneObject.FindById<Button>(FastString.Make("FaqBtn"));
            _fConnectBtn = _sceneObject.FindById<Button>(FastString.Make("FConnectBtn"));
            _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
            // The bonus, Ftext and BtnName texts are children of the connect button, so they are
            // searched under that button rather than across the whole scene.
            _bonus = _fConnectBtn.FindById<TextSceneObject>(FastString.Make("bonus"));
            _ftext = _fConnectBtn.FindById<TextSceneObject>(FastString.Make("Ftext"));
            _btnName = _fConnectBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
        }
    }
}
