/*
 * Shows a free-spins count in a popup whose start button closes it. InitializeComponents must run
 * before Init, because Init writes to the text object found there. Init posts "freeSpinsGift" when
 * the flag is set and "freeSpins" otherwise, then shows the count.
 */
using Evtero;
using Evtero.Content;
using Evtero.Events;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    public class GiftFreeSpinsPopup : Popup<Unit>
    {
        private TextSceneObject _textCountFreeSpins;
        private Button _collectBtn;

        public GiftFreeSpinsPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneFreeSpinsSent.object")
        {
        }

        protected override void InitializeComponents()
        {
            _textCountFreeSpins = _sceneObject.FindById<TextSceneObject>(FastString.Make("freeSpins"));
            _collectBtn = _sceneObject.FindById<Button>(FastString.Make("StartBtn"));
            _collectBtn.FindById<TextSceneObject>(FastString.Make("BtnName")).Text = "Start";
            // Clicking start goes through the base close handler.
            _collectBtn.Clicked += OnClosePopupCliked;
        }

        public void Init(long countFreeSpins, bool IsPlayedNowGiftsFreeSpins)
        {
            _sceneObject.StateMachine.PostEvent(new ParamEvent<FastString>(IsPlayedNowGiftsFreeSpins ? "freeSpinsGift" : "freeSpins"));
            _textCountFreeSpins.Text = countFreeSpins.ToString();
        }
    }
}
