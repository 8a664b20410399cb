/*
 * Welcomes an existing user to the rewards program. Init switches the status label to the state
 * for the given status and greets by name; the benefits button closes the popup with true.
 * DirtyHackToMoveLightExactlyToLeftButton repositions the light effect after a delay so that it
 * lines up with a point from the caller. InitializeComponents finds the scene objects, searching
 * for the caption and status texts inside their parent button or label.
 */
using System;
using Evtero;
using Evtero.Scene;
using Evtero.Content;
using Evtero.Events;
using Evtero.SceneV2.Widgets;
using BrivaRix.Common.Managers.TotalReward;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Utils;

namespace BrivaRix.Common.Screens.Popups.TotalRewardSocial
{
    [SceneResource("Popups/sceneTRS_Welcome3.object", ScreenConstructor.SharedCM)]
    public class TotalRewardForExistingUserWelcomePopup : Popup<bool>
    {
        private TextSceneObject _line1;
        private TextSceneObject _line0;
        private TextSceneObject _titleText0;
        private Button _checkOutBenefitBtn;
        private SceneObject _tRLabel;
        private Button _closeBtn;
        private SceneObject _light;
        private TextSceneObject _btnName;
        private TextSceneObject _socialStatusText;
        private TextSceneObject _statusText;

        protected override void OnInitialized()
        {
            base.OnInitialized();
            _checkOutBenefitBtn.Clicked+=BenifitsClicked;
            _soundManager.Subscribe(_checkOutBenefitBtn);

            var m = _light.Model;
        }

        public void Init(TotalRewardStatusType status, string name)
        {
            // The status enum is converted to a state name and posted to the label's own state
            // machine, so the label changes look by itself.
            _tRLabel.PostStateMachineEvent(
                TotalRewardStatusToStateConverter.ToStateString(status));
            // Null and empty names both give the generic greeting. For example, "Sam" gives "Sam,
            // welcome to ...", joined with a comma and a space.
            if (string.IsNullOrEmpty(name))
            {
                _line0.Text = "Welcome to Total Rewards Social";
            }
            else
            {
                _line0.Text = name+", "+"welcome to Total Rewards Social";
            }
        }


        

        private void BenifitsClicked()
        {
            DoClose(true);
        }


        /// <summary>
        /// Hides the light, waits 250 ms for the layout to settle, then moves it so its world
        /// position matches leftButtonPosition. The continuation runs on the calling thread's
        /// synchronization context when one is present.
        /// </summary>
        public void DirtyHackToMoveLightExactlyToLeftButton(Vector2D leftButtonPosition)
        {
            _light.Hidden = true;

            // The scheduler is captured on the calling thread, before the delay. With no context
            // it falls back to the current scheduler, because FromCurrentSynchronizationContext
            // throws when SynchronizationContext.Current is null.
            var scheduler = SynchronizationContext.Current != null
                ? TaskScheduler.FromCurrentSynchronizationContext()
                : TaskScheduler.Current;
            Task.Delay(250).ContinueWith(obj =>
            {
                // Recomputes the light's world transform against the popup root, so that
                // WorldPosition reflects the current layout.
                _light.Model.CalculateWorldParams(_sceneObject.Model);
                // Adds the world-space gap to the local position. For example, a world position of
                // (100,40) with a target of (120,50) adds (20,10); this lands exactly when the
                // parents add no scale or rotation.
                _light.Model.Position +=(leftButtonPosition - _light.Model.WorldPosition);

                // The light is shown again only after the move, so it never appears at the old
                // spot.
                _light.Hidden = false;
            }, scheduler);
        }


        public TotalRewardForExistingUserWelcomePopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneTRS_Welcome3.object")
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
            _line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
            _titleText0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText0"));
            _checkOutBenefitBtn = _sceneObject.FindById<Button>(FastString.Make("CheckOutBenefitBtn"));
            _tRLabel = _sceneObject.FindById<SceneObject>(FastString.Make("TRLabel"));
            _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
            _light = _sceneObject.FindById<SceneObject>(FastString.Make("Light"));
            _btnName = _checkOutBenefitBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
            _socialStatusText = _tRLabel.FindById<TextSceneObject>(FastString.Make("SocialStatusText"));
            _statusText = _tRLabel.FindById<TextSceneObject>(FastString.Make("StatusText"));
        }
    }
}
