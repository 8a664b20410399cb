/*
 * Announces that the golden room is unlocked and closes with true when OK is pressed.
 * InitializeComponents fills the OK and close button fields, and OnInitialized then wires OK to
 * DoClose(true).
 */
using System;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
    [SceneResource("Popups/sceneGoldenRoom.object", ScreenConstructor.SharedCM)]
    public class GoldenRoomUnlockedPopup : Popup<bool>
    {
        private Button _okBtn;
        private Button _closeBtn;
        protected override void OnInitialized()
        {
            base.OnInitialized();
            _soundManager.Subscribe(_okBtn);
            _okBtn.Clicked += () => DoClose(true);
        }

        public override void OnShow()
        {
            // The analytics event is sent every time the popup is shown, before the base show
            // logic runs.
            Slots.Common.Analytics.Analytics.Instance.GoldenRoomUnlocked();
            base.OnShow();
        }

        public GoldenRoomUnlockedPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneGoldenRoom.object")
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _okBtn = _sceneObject.FindById<Button>(FastString.Make("OkBtn"));
            _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
        }

    }
}
