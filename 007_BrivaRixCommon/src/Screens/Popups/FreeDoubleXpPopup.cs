/*
 * Shows the free double-XP offer and closes with no result when Start Spinning is clicked.
 * OnInitialized keeps the scene's original line texts as format strings, so Initialize must be
 * called after it. Initialize fills in the minutes, extra experience and target level, and shows
 * or hides the status label.
 */
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using BrivaRix.Common.Managers.TotalReward;
using BrivaRix.Common.Screens.Popups.TotalRewardSocial;
using BrivaRix.Common.Utils;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups
{
	public class FreeDoubleXpPopup : Popup<Unit>
	{
		private string _line1FormatString;
		private string _line2FormatString;
		private TextSceneObject _line2;
		private TextSceneObject _line1;
		private TextSceneObject _line0;
		private TextSceneObject _titleText0;
		private Button _startSpinningBtn;
		private TextSceneObject _startSpinningBtnName;
		private Button _closeBtn;
		private SceneObject _trLabel;

		protected override void OnInitialized()
		{
			base.OnInitialized();

			_startSpinningBtnName.Text = "START SPINNING";
			_startSpinningBtn.Clicked += () => DoClose(Evtero.Unit.Nothing);

			// Keeping the templates apart from the live text lets Initialize run more than once
			// without formatting already-filled text.
			_line1FormatString = _line1.Text;
			_line2FormatString = _line2.Text;
		}

		public void Initialize(int minutes, double moreExperience, int toLevel,
			TotalRewardStatusType? statusType = null)
		{
			_line1.Text = string.Format(_line1FormatString, minutes);
			// The template takes the formatted experience as {0} and the level as {1}. For
			// example, 1500 and 12 become "1,500" and "12", assuming ToCommaSeparatedString
			// inserts commas.
			_line2.Text = string.Format(_line2FormatString, moreExperience.ToCommaSeparatedString(), toLevel);
			// A null status posts "hide_trs"; any value posts the state string made from that
			// status.
			_trLabel.PostStateMachineEvent(!statusType.HasValue ? "hide_trs" : statusType.Value.ToStateString());
		}

		public FreeDoubleXpPopup(IContentManager popupContentManager) : base(popupContentManager, "sceneDoubleXp5MinutesFree.object")
		{
		}

		protected override void InitializeComponents()
		{
			_line2 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line2"));
			_line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
			_line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
			_titleText0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText0"));
			_startSpinningBtn = _sceneObject.FindById<Button>(FastString.Make("StartSpinningBtn"));
			_startSpinningBtnName = _startSpinningBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
			_closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
			_trLabel = _sceneObject.FindById<SceneObject>(FastString.Make("TRLabel"));
		}
	}
}
