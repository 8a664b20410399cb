/*
 * Shows a welcome popup for a new user with their reward status, name and a coin bonus, and closes
 * with no result when the collect button is pressed. InitializeComponents resolves the scene's
 * named children, several of them looked up inside the label or the button. OnInitialized then
 * wires the collect button using those fields. Init fills the status, coins and title after that
 * setup.
 */
using System;
using System.Collections.Generic;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups.TotalRewardSocial
{
	[SceneResource("Popups/sceneTRS_WelcomeToCCSlots.object", ScreenConstructor.SharedCM)]
	public class TotalRewardForNewUserWelcomeWithBonusPopup : Popup<Unit>
	{
		private TextSceneObject _timeText;
	    private TextSceneObject _titleText1;
	    private TextSceneObject _titleText0;
	    private SceneObject _tRLabel;
        private Button _collectBtn;
        private Button _closeBtn;
        private IReadOnlyCollection<TextSceneObject> _line0;
	    private TextSceneObject _socialStatusText;
	    private TextSceneObject _statusText1;
	    private TextSceneObject _coinsText;
	    private TextSceneObject _statusText;
	    private TextSceneObject _btnName;

		protected override void OnInitialized()
		{
		    base.OnInitialized();
            _collectBtn.Clicked += CollectClicked;
            _soundManager.Subscribe(_collectBtn);
		}

		public void Init(TotalRewardStatusType status, string name, double bonus)
		{
			// A status that ToStateString doesn't map throws ArgumentOutOfRangeException before
			// any text is set.
			_tRLabel.PostStateMachineEvent(status.ToStateString());
		    _coinsText.Text = bonus.ToCommaSeparatedString();
		    // A null or empty name clears the title line; otherwise the name gets a trailing
		    // comma, so PLAYER becomes "PLAYER,".
		    _titleText0.Text = string.IsNullOrEmpty(name) ? string.Empty : name + ",";
		}

		private void CollectClicked()
		{
			DoClose(Unit.Nothing);
		}

        public TotalRewardForNewUserWelcomeWithBonusPopup(IContentManager popupContentManager)
            : base(popupContentManager, "sceneTRS_WelcomeToCCSlots.object")
        {
        }

		protected override void InitializeComponents()
		{
			base.InitializeComponents();

	        _timeText = _sceneObject.FindById<TextSceneObject>("TimeText".Make());
	        _titleText1 = _sceneObject.FindById<TextSceneObject>("TitleText1".Make());
	        _titleText0 = _sceneObject.FindById<TextSceneObject>("TitleText0".Make());
	        _tRLabel = _sceneObject.FindById<SceneObject>("TRLabel".Make());
	        _collectBtn = _sceneObject.FindById<Button>("CollectBtn".Make());
	        _closeBtn = _sceneObject.FindById<Button>("CloseBtn".Make());
	        // FindAllById returns every child with this id as a read-only collection, unlike the
	        // single lookups around it.
	        _line0 = _sceneObject.FindAllById<TextSceneObject>("line0".Make());
	        // These lookups search inside the label, so they must come after _tRLabel is assigned.
	        _socialStatusText = _tRLabel.FindById<TextSceneObject>("SocialStatusText".Make());
	        _statusText1 = _tRLabel.FindById<TextSceneObject>("StatusText1".Make());
	        _coinsText = _tRLabel.FindById<TextSceneObject>("CoinsText".Make());
	        _statusText = _tRLabel.FindById<TextSceneObject>("StatusText".Make());
	        _btnName = _collectBtn.FindById<TextSceneObject>("BtnName".Make());
		}
    }
}
