/*
 * Shows a level-up reward, lets the player tick a share option and closes with Close or
 * CloseAndShare. InitializeComponents must run before Init. Init picks a coins-only or a
 * coins-and-status-points layout, fills in the price texts and the level number, and sets the
 * share checkbox. On collect, the popup posts "downCollect" and closes once that state's entry
 * action finishes.
 */
using System.Collections.Generic;
using System.Globalization;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Actions;
using Evtero.Content;
using Evtero.Scene;
using Evtero.States;
using Evtero.SceneV2.Widgets;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups.LevelUp
{
	[SceneResource("Popups/LevelUp/scene.object", ScreenConstructor.SharedCM)]
	public class NewLevelUpPopup : Popup<LevelUpPopupResult>
	{
		private Button _collectBtn;
		private TextSceneObject _levelTitleText;
		private TextSceneObject _levelText;
		private SceneObject _collectBtnCollectBtn;
		private TextSceneObject _shareText;
		private CheckBox _shareCoins;
		private SceneObject _popUpMod;
		private TextSceneObject _notText2;
		private TextSceneObject _btnName;
		private TextSceneObject _noteText;
		private TextSceneObject _titleText;
		private TextSceneObject _statusText;

		private const string DOWN_COLLECT_STATE = "downCollect"; 

		protected override void OnInitialized()
		{
			base.OnInitialized();
			_collectBtn.Clicked += OnCollected;
		}

		private void OnCollected()
		{
			_sceneObject.PostStateMachineEvent(DOWN_COLLECT_STATE);
			// The state is looked up by the same id as the posted event. If the scene has no such
			// state, the popup closes at once instead of waiting on an entry action.
			var state = _sceneObject.StateMachine.FindStateById<State>(DOWN_COLLECT_STATE);
			if (state != null)
			{
				// The checkbox is read when the action completes, so the share choice reflects its
				// value at that moment.
				state.EnterAction.Done += () => DoClose(_shareCoins.Down ? LevelUpPopupResult.CloseAndShare : LevelUpPopupResult.Close);
			}
			else
			{
				DoClose(_shareCoins.Down ? LevelUpPopupResult.CloseAndShare : LevelUpPopupResult.Close);
			}
		}

		private List<TextSceneObject> _priceTexts;

		public void Init(double coins, double spPoints, int level, bool enableShare)
		{
			// Only a positive status-point value shows the status line; zero or a negative value
			// uses the "only_coins" layout.
			if (spPoints > 0)
			{
				_popUpMod.PostStateMachineEvent("coins_and_status_point");
				_statusText.Text = spPoints.ToCommaSeparatedString() + " STATUS POINTS";
			}
			else
			{
				_popUpMod.PostStateMachineEvent("only_coins");
			}
			foreach (var text in _priceTexts)
			{
				// Each price text's current content acts as the format template, so "{0}" is
				// replaced by the comma-separated coins. The template is then overwritten, so a
				// later call to Init finds no placeholder left to fill.
				text.Text = string.Format(text.Text, coins.ToCommaSeparatedString());
			}
			// Invariant culture keeps the level number's formatting independent of the device
			// locale.
			_levelText.Text = level.ToString(CultureInfo.InvariantCulture);
			_shareCoins.Down = enableShare;
		}

		public override void OnShow()
		{
			_sceneObject.PostStateMachineEvent("start_animation");
			base.OnShow();
		}

		public NewLevelUpPopup(IContentManager popupContentManager) : base(popupContentManager, "scene.object")
		{
		}

		protected override void InitializeComponents()
		{
			base.InitializeComponents();
			_collectBtn = _sceneObject.FindById<Button>(FastString.Make("CollectBtn"));
			_levelTitleText = _sceneObject.FindById<TextSceneObject>(FastString.Make("LevelTitleText"));
			_levelText = _sceneObject.FindById<TextSceneObject>(FastString.Make("LevelText"));
			_collectBtnCollectBtn = _sceneObject.FindById<SceneObject>(FastString.Make("CollectBtn"));
			_shareText = _sceneObject.FindById<TextSceneObject>(FastString.Make("ShareText"));
			_shareCoins = _sceneObject.FindById<CheckBox>(FastString.Make("ShareCoins"));
			_popUpMod = _sceneObject.FindById<SceneObject>(FastString.Make("PopUpMod"));
			_notText2 = _sceneObject.FindById<TextSceneObject>(FastString.Make("NotText2"));
			_btnName = _collectBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
			_noteText = _popUpMod.FindById<TextSceneObject>(FastString.Make("NoteText"));
			_titleText = _popUpMod.FindById<TextSceneObject>(FastString.Make("TitleText"));
			_statusText = _popUpMod.FindById<TextSceneObject>(FastString.Make("StatusText"));
			_priceTexts = _popUpMod.FindAllById<TextSceneObject>(FastString.Make("PriceText"));
		}
	}
}
