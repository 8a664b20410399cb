/*
 * Welcomes a new user on their second session. Init sets the status label's state, writes a
 * name-aware greeting into the first line, and blanks the second; the benefits button closes the
 * popup with true. DirtyHackToMoveLightExactlyToLeftButton hides the light effect, then after a
 * delay shifts it onto a caller-given position and reveals it. InitializeComponents finds the
 * lines, buttons, light and label, searching for the caption and status text inside their parents.
 */
using System;
using Evtero;
using Evtero.Scene;
using Evtero.Content;
using Evtero.Events;
using Evtero.SceneV2.Widgets;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Utils;
using System.Threading.Tasks;
using Evtero.States;

namespace BrivaRix.Common.Screens.Popups.TotalRewardSocial
{
    [SceneResource("Popups/sceneTRS_Welcome.object", ScreenConstructor.SharedCM)]
    public class TotalRewardForNewUserSecondSessionWelcomePopup : Popup<bool>
    {
        private TextSceneObject _line1;
        private TextSceneObject _line0;
        private TextSceneObject _line3;
        private TextSceneObject _line2;
        private Button _checkOutBenefitBtn;
        private SceneObject _tRLabel;
        private Button _cCBtn;
        private Button _bingoBtn;
        private Button _closeBtn;
        private SceneObject _light;
        private TextSceneObject _btnName;
        private TextSceneObject _statusText;

        protected override void OnInitialized()
        {
            base.OnInitialized();

            _checkOutBenefitBtn.Clicked += BenifitsClicked;
            // Registers the benefits button with the sound manager after its click handler.
            _soundManager.Subscribe(_checkOutBenefitBtn);
        }

        public void Init(TotalRewardStatusType status, string name)
        {
            // Converts the status enum into a state name and posts it to the label's own state
            // machine.
            _tRLabel.PostStateMachineEvent(
                TotalRewardStatusToStateConverter.ToStateString(status));
            // Null and empty names both fall back to the generic greeting line.
            if (string.IsNullOrEmpty(name))
            {
                _line0.Text = "Enjoy exclusive benefits at BrivaRix!";
            }
            else
            {
                // For example, a name of "Sam" gives "Sam, enjoy exclusive benefits at BrivaRix!".
                _line0.Text = name+","+" "+"enjoy exclusive benefits at BrivaRix!";
            }
            // Clears line1 on every Init, whatever text the scene file authored for it.
            _line1.Text = string.Empty;
        }


        

        private void BenifitsClicked()
        {
            DoClose(true);
        }


        /// <summary>
        /// Hides the light, waits 350 ms, then moves it onto leftButtonPosition and shows it again.
        /// The continuation runs on the calling thread's synchronization context.
        /// </summary>
        public void DirtyHackToMoveLightExactlyToLeftButton(Vector2D leftButtonPosition)
        {
            _light.Hidden = true;

            // FromCurrentSynchronizationContext runs on the calling thread before the delay and
            // throws if that thread has no synchronization context. Unlike the existing-user
            // popup, there is no fallback, so the caller needs a context.
            Task.Delay(350).ContinueWith(obj =>
            {
                // Recomputes the light's world transform against the popup root, so that
                // WorldPosition matches the current layout.
                _light.Model.CalculateWorldParams(_sceneObject.Model);
                // Adds the world-space gap to the local position. For example, a world position of
                // (200,80) with a target of (180,90) adds (-20,10); this is exact when the parents
                // add no scale or rotation.
                _light.Model.Position += (leftButtonPosition - _light.Model.WorldPosition);

                // The light is revealed only after the move, so the jump is never visible.
                _light.Hidden = false;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }


        public TotalRewardForNewUserSecondSessionWelcomePopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneTRS_Welcome.object")
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
            _line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
            _line3 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line3"));
            _line2 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line2"));
            _checkOutBenefitBtn = _sceneObject.FindById<Button>(FastString.Make("CheckOutBenefitBtn"));
            _tRLabel = _sceneObject.FindById<SceneObject>(FastString.Make("TRLabel"));
            _cCBtn = _sceneObject.FindById<Button>(FastString.Make("CCBtn"));
            _bingoBtn = _sceneObject.FindById<Button>(FastString.Make("BingoBtn"));
            _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
            _light = _sceneObject.FindById<SceneObject>(FastString.Make("Light"));
            // The caption is searched inside the benefits button, and the status text inside the
            // label.
            _btnName = _checkOutBenefitBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            _statusText = _tRLabel.FindById<TextSceneObject>(FastString.Make("StatusText"));
        }
    }
}
