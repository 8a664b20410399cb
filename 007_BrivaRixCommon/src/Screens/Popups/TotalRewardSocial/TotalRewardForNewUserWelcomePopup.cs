/*
 * Shows a welcome popup for a new user with their reward status and name, and closes with no
 * result when the check-out button is pressed. The constructor names the scene, and
 * InitializeComponents resolves the scene's named children into fields. OnInitialized then wires
 * the button, so it needs those fields already set. Callers fill the content through Init and can
 * then move the light effect with the delayed move method.
 */
using System;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;
using System.Threading.Tasks;


namespace BrivaRix.Common.Screens.Popups.TotalRewardSocial
{
    [SceneResource("Popups/sceneTRS_Welcome2.object", ScreenConstructor.SharedCM)]
    public class TotalRewardForNewUserWelcomePopup : Popup<Unit>
    {
        private TextSceneObject _titleText1;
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
            _checkOutBenefitBtn.Clicked += CheckOutBenefitsButtonClicked;
            _soundManager.Subscribe(_checkOutBenefitBtn);
        }

        public void Init(TotalRewardStatusType status, string userName)
        {
            // The status becomes a state-machine event on the label, for example Gold posts
            // "gold". A status the converter doesn't map throws ArgumentOutOfRangeException here.
            _tRLabel.PostStateMachineEvent(status.ToStateString());

            // A null or empty name leaves the generic title, and a name such as PLAYER gives
            // "PLAYER, WELCOME TO".
            if (string.IsNullOrEmpty(userName))
            {
                _titleText0.Text = "WELCOME TO";
            }
            else
            {
                _titleText0.Text = userName + ", WELCOME TO";
            }
        }

        private void CheckOutBenefitsButtonClicked()
        {
			DoClose(Unit.Nothing);
        }

		public void DirtyHackToMoveLightExactlyToLeftButton(Vector2D leftButtonPosition)
		{
			// The light stays hidden during the 350 ms wait, so it is not seen at its old place
			// before the move.
			_light.Hidden = true;
			// The continuation runs on the caller's synchronization context, so this must be
			// called from a thread that has one; otherwise FromCurrentSynchronizationContext
			// throws.
			Task.Delay(350).ContinueWith((obj) =>
			                                 {
				                                 _light.Model.CalculateWorldParams(_sceneObject.Model);
				                                 // World parameters are refreshed first so
				                                 // WorldPosition is current, and the local position
				                                 // then shifts by the world gap. For example, a
				                                 // target of (100, 50) and a world position of (80,
				                                 // 40) move it by (20, 10).
				                                 _light.Model.Position += leftButtonPosition - _light.Model.WorldPosition;
				                                 _light.Hidden = false;
			                                 }, TaskScheduler.FromCurrentSynchronizationContext());
		}

        public TotalRewardForNewUserWelcomePopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneTRS_Welcome2.object")
        {
        }

		protected override void InitializeComponents()
		{
			base.InitializeComponents();

            _titleText1 = _sceneObject.FindById<TextSceneObject>("TitleText1".Make());
            _titleText0 = _sceneObject.FindById<TextSceneObject>("TitleText0".Make());
            _checkOutBenefitBtn = _sceneObject.FindById<Button>("CheckOutBenefitBtn".Make());
            _tRLabel = _sceneObject.FindById<SceneObject>("TRLabel".Make());
            _closeBtn = _sceneObject.FindById<Button>("CloseBtn".Make());
            _light = _sceneObject.FindById<SceneObject>("Light".Make());
            _btnName = _checkOutBenefitBtn.FindById<TextSceneObject>("BtnName".Make());
            _socialStatusText = _tRLabel.FindById<TextSceneObject>("SocialStatusText".Make());
            _statusText = _tRLabel.FindById<TextSceneObject>("StatusText".Make());
        }
    }
}
