/*
 * Shows the end-of-scatter win amount inside another screen and closes with true only when a share
 * checkbox exists and is ticked on release of the back button. The checkbox starts from the
 * shareEnabled value passed to the constructor. OnShow raises the Show event for listeners.
 */
using Evtero;
using System;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using BrivaRix.Common.Utils;
using Evtero.Input;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups
{
	public class EndScatterPopup : InnerPopup<bool>
	{
		private bool _shareEnabled;
		private CheckBox _share_checkbox;
		private Button _back_button;
		private TextSceneObject _totalwin_text;

		public event Action Show = () => { };

		public EndScatterPopup(IContentManager popupContentManager, bool shareEnabled) : base(popupContentManager, "slot/scatter/scene.object")
		{
			_shareEnabled = shareEnabled;
		}

		public override void OnShow()
		{
			Show();
		}

		public void Init(long winAmount)
		{
			if (_share_checkbox != null)
			{
				_share_checkbox.Down = _shareEnabled;
			}
			// Unlike the checkbox, the total-win text and back button are used without a null
			// check, so the scene must contain them.
			_totalwin_text.Text = winAmount.ToCommaSeparatedString();
			_back_button.TouchUp += (o, touch, arg3) => DoClose(_share_checkbox != null && _share_checkbox.Down);
		}

		protected override void InitializeComponents()
		{
			_share_checkbox = _sceneObject.FindById<CheckBox>(FastString.Make("share_checkbox"));
			_back_button = _sceneObject.FindById<Button>(FastString.Make("back_button"));
			_totalwin_text = _sceneObject.FindById<TextSceneObject>(FastString.Make("totalwin_text"));
		}
	}
}
