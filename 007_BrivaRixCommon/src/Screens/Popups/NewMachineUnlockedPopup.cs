/*
 * Shows which slot machine was unlocked and lets the player play it now or later. SetUnlockedGame
 * fills the button labels, picks the one- or two-button layout of the "Btns" object, and places
 * the machine icon. The click handlers set in OnInitialized close the popup with a bool.
 */
using System.Linq;
using BrivaRix.Common.Utils;
using Funq;
using Evtero;
using Evtero.Content;
using Evtero.Scene;

namespace BrivaRix.Common.Screens.Popups
{
	public class NewMachineUnlockedPopup : Popup<bool>
	{
		public NewMachineUnlockedPopup(IContentManager popupContentManager, IGameIconFactory gameIconFactory)
			: base(popupContentManager, "sceneGameUnlocked.object")
		{
			_gameiconFactory = gameIconFactory;
		}

		protected override void OnInitialized()
		{
			base.OnInitialized();
			_soundManager.Subscribe(_closeBtn);
			_laterBtn.Clicked += () => DoClose(false);
			// _isReadyToPlay is read at click time, so it reflects the latest SetUnlockedGame
			// call. For example, SetUnlockedGame(7, false) shows "OK", and a click on this button
			// closes with false, the same result as "LATER".
			_playNewGameBtn.Clicked += () => DoClose(_isReadyToPlay);
		}

		public bool SetUnlockedGame(int gameId, bool isReadyToRun)
		{
			_isReadyToPlay = isReadyToRun;
			if (_isReadyToPlay)
			{
				// _btnName is indexed at 0 and 1, so the scene must hold at least two "BtnName"
				// text objects, in the order FindAllById returns them.
				_btnName[0].Text = "PLAY IT NOW";
				_btns.PostStateMachineEvent(FastString.Make("two"));
			}
			else
			{
				_btnName[0].Text = "OK";
				_btns.PostStateMachineEvent(FastString.Make("one"));
			}

			_btnName[1].Text = "LATER";
			// The factory may be null. In that case, or when no icon comes back for gameId, the
			// current icon stays in place.
			if (_gameiconFactory != null)
			{
				var btn = _gameiconFactory.GetMachineIcon(gameId);
				if (btn != null)
				{
					btn.IsTouchable = false;
					// Old children are cleared so only one icon is shown, and the icon itself
					// takes no taps.
					_icon.RemoveAllChildren();
					_icon.AddChild(btn);
				}
			}
			return true;
		}

		bool _isReadyToPlay;

	  #region Widgets

		protected override void InitializeComponents()
		{
			_line0 = _sceneObject.FindById<TextSceneObject>(FastString.Make("line0"));
			_titleText = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText"));
			_btns = _sceneObject.FindById<SceneObject>(FastString.Make("Btns"));
			_playNewGameBtn = _btns.FindById<Evtero.SceneV2.Widgets.Button>(FastString.Make("PlayNewGameBtn"));
			_btnName = _sceneObject.FindAllById<TextSceneObject>(FastString.Make("BtnName")).ToArray();
			_laterBtn = _btns.FindById<Evtero.SceneV2.Widgets.Button>(FastString.Make("LaterBtn"));
			_icon = _sceneObject.FindById<SceneObject>(FastString.Make("Icon"));
			_closeBtn = _sceneObject.FindById<Evtero.SceneV2.Widgets.Button>(FastString.Make("CloseBtn"));
		}

	  #endregion // Widgets
	  #region Fields

		Evtero.Scene.TextSceneObject _line0;
		Evtero.Scene.TextSceneObject _titleText;
		Evtero.Scene.SceneObject _btns;
		Evtero.SceneV2.Widgets.Button _playNewGameBtn;
		Evtero.Scene.TextSceneObject[] _btnName;
		Evtero.SceneV2.Widgets.Button _laterBtn;
		Evtero.Scene.SceneObject _icon;
		Evtero.SceneV2.Widgets.Button _closeBtn;
		readonly IGameIconFactory _gameiconFactory;
	  #endregion // Fields
	}
}
