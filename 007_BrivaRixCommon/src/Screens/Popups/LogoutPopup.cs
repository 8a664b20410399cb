/*
 * Asks the player to confirm logging out and closes with Logout or Cancel. InitializeComponents
 * looks up the texts and buttons, including each button's BtnName label. OnInitialized then adds
 * both action buttons to the sound manager and wires their clicks. The labels found here are left
 * as the scene defines them.
 */
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
	[SceneResource("Popups/Logout.object", ScreenConstructor.SharedCM)]
	public class LogoutPopup : Popup<LogoutPopupResult>
	{
		private TextSceneObject _line2;
		private TextSceneObject _line1;
		private TextSceneObject _line0;
		private TextSceneObject _titleText1;
		private TextSceneObject _titleText0;
		private Button _cancelBtn;
		private Button _logoutBtn;
		private Button _closeBtn;
		private TextSceneObject _cancelBtnBtnName;
		private TextSceneObject _logoutBtnBtnName;

		protected override void OnInitialized()
		{
			base.OnInitialized();

			_soundManager.Subscribe(_cancelBtn);
			_soundManager.Subscribe(_logoutBtn);
			// Pressing cancel runs CloseBtnOnClicked, which reports Cancel.
			_cancelBtn.Clicked += CloseBtnOnClicked;
            _logoutBtn.Clicked += LogoutBtnOnClicked;
		}

		private void LogoutBtnOnClicked()
		{
			DoClose(LogoutPopupResult.Logout);
		}

		private void CloseBtnOnClicked()
		{
			DoClose(LogoutPopupResult.Cancel);
		}

		public LogoutPopup(IContentManager popupContentManager) 
			: base(popupContentManager, "Logout.object")
		{
		}

		protected override void InitializeComponents()
		{
			base.InitializeComponents();
			_line2 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line2"));
			_line1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line1"));
			_line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
			_titleText1 = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText1"));
			_titleText0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText0"));
			_cancelBtn = _sceneObject.FindById<Button>(FastString.Make("CancelBtn"));
			_logoutBtn = _sceneObject.FindById<Button>(FastString.Make("LogoutBtn"));
			_closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
			// BtnName is searched under each button separately, because both buttons hold a text
			// with that id.
			_cancelBtnBtnName = _cancelBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
			_logoutBtnBtnName = _logoutBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
		}
	}
}
