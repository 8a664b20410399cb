/*
 * Asks the player to confirm a super-bonus spin, showing the maximum win and the price, and
 * resolves with true when spin-now is pressed. When initialized, it records a view in both the
 * analytics singleton and the event stream, fills the two texts, positions the coin, and wires the
 * close and spin-now buttons. Each click posts its own analytics and event-stream entries. Dispose
 * removes both click handlers.
 */
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using BrivaRix.Common.Managers;
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups.SuperBonus
{
    public sealed class AreYouSurePopup : Popup<bool>
    {
        private readonly double _maxWin;
        private readonly double _sbrPrice;
        private Button _spinNowButton;
        private TextSceneObject _coinsAmountText;
        private TextSceneObject _forOnlyText;
        private SceneObject _caesarCoin;

        /// <summary>
        /// maxWin fills the coins text and sbrPrice fills the format placeholder in the "for only"
        /// text.
        /// </summary>
        public AreYouSurePopup(IContentManager popupContentManager, double maxWin, double sbrPrice)
            : base(popupContentManager, "sceneSuperBonusAreYouSure.object")
        {
            _maxWin = maxWin;
            _sbrPrice = sbrPrice;
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
			Analytics.Instance.SBR_AreYouSurePopup();
            EventStream.PostEvent(new SBR_EventInfo(SBR_EventName.ViewPopup, Respin_dialog_action_id.NULL, Respin_dialog_type_id.Output));

            // The text is set before ChangeCoinPosition, so the coin is placed against the updated
            // string.
            _coinsAmountText.Text =" " + _maxWin.ToCommaSeparatedString();
            Screen.ChangeCoinPosition(_caesarCoin, _caesarCoin.Model.Position, _coinsAmountText);

            // The scene's authored text is the format string, and its placeholder receives the
            // price. Afterwards the template is gone, so running this again would not apply a new
            // price.
            _forOnlyText.Text = string.Format(_forOnlyText.Text, _sbrPrice);
            // closeButton is inherited from Popup. This handler only reports the close and does
            // not itself call DoClose.
            closeButton.Clicked += _closeBtn_Clicked;
            _spinNowButton.Clicked += _spinNowButton_Clicked;
        }

        private void _spinNowButton_Clicked()
        {
            Analytics.Instance.SBR_AreYouSurePopup_SpinNow();            
            EventStream.PostEvent(new SBR_EventInfo(SBR_EventName.ButtonPressed, Respin_dialog_action_id.SpinNow, Respin_dialog_type_id.Output));
            // True tells the caller that the spin was confirmed.
            DoClose(true);
        }

        private void _closeBtn_Clicked()
        {
            Analytics.Instance.SBR_AreYouSurePopup_Close();
            EventStream.PostEvent(new SBR_EventInfo(SBR_EventName.ClosePopup, Respin_dialog_action_id.Close, Respin_dialog_type_id.Output));
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Unhooks the two handlers added in OnInitialized.
            _spinNowButton.Clicked -= _spinNowButton_Clicked;
            closeButton.Clicked -= _closeBtn_Clicked;
        }


        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _forOnlyText = _sceneObject.FindById<TextSceneObject>("ForOnlyTxt");
            _coinsAmountText = _sceneObject.FindById<TextSceneObject>("coins_amount");
            _spinNowButton = _sceneObject.FindById<Button>("SpinNowBtn");
            _caesarCoin = _sceneObject.FindById<SceneObject>("caesarCoin");
        }
    }
}
