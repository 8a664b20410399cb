/*
 * Shows the end-of-double-XP scene, sets the button caption to "OK", and closes with no result
 * when that button is clicked. Components are looked up before OnInitialized uses them.
 */
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
	public class DoubleXpEndPopup : Popup<Unit>
	{
		private TextSceneObject _titleText0;
		private TextSceneObject _line1;
		private TextSceneObject _line0;
		private Button _okBtn;
		private TextSceneObject _btnName;
		private Button _closeBtn;

		protected override void OnInitialized()
		{
		    base.OnInitialized();

			_btnName.Text = "OK";
		    _okBtn.Clicked += () => DoClose(Unit.Nothing);
		}

		public DoubleXpEndPopup(IContentManager popupContentManager) : base(popupContentManager, "sceneDoubleXpLevelUpFasterEnd.object")
		{
		}

		protected override void InitializeComponents()
		{
			_titleText0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText0"));
			_line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
			_line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
			_okBtn = _sceneObject.FindById<Button>(FastString.Make("OkBtn"));
			// The caption is found inside the OK button, so the button has to be found first.
			_btnName = _okBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
			_closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
		}
	}
}
