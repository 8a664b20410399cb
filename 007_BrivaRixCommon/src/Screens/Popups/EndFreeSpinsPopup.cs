/*
 * Shows the end-of-free-spins summary inside another screen and closes with true only when a share
 * checkbox exists and is ticked. InitializeComponents finds the parts, Init fills in the texts,
 * picks a win or lose page state, and attaches the close handler, and OnShow raises the Show
 * event. Any text field group or the checkbox may be absent from the scene.
 */
using Evtero;
using System;
using Evtero.Content;
using Evtero.Events;
using Evtero.Input;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Evtero.States;
using BrivaRix.Common.Utils;
using System.Collections.Generic;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.Popups
{
	public class EndFreeSpinsPopup : InnerPopup<bool>
	{
		private bool _shareEnabled;
		private CheckBox _share_checkbox;
		private Button _back_button;
		private SceneObject _page;
		private IEnumerable<TextSceneObject> _totalwin_text;
		private IEnumerable<TextSceneObject> _spinsLose_text;
		private IEnumerable<TextSceneObject> _spinsWin_text;

		public event Action Show = () => {};

		public EndFreeSpinsPopup(IContentManager popupContentManager, bool shareEnabled, string scene = "slot/popups/freespins/scene.object") : base(popupContentManager, scene)
		{
			_shareEnabled = shareEnabled;
		}

		public override void OnShow()
		{
			Show();
		}


		public void Init(double winAmount, int totalFreeSpins)
		{
			if (_share_checkbox != null)
			{
				_share_checkbox.Down = _shareEnabled;
			}


			State state = null;

			if (_page != null && _page.StateMachine != null)
			{
				// Any amount above zero picks the "win" state; zero or a negative amount picks
				// "lose".
				state = _page.StateMachine.FindStateById<State>((FastString)(winAmount > 0 ? "win" : "lose"));
			}

			if (winAmount == 0 && _share_checkbox != null)
			{
				// With no win there is nothing to share, so sharing is forced off when the
				// checkbox exists.
				_share_checkbox.Down = false;
			}

			SetText(_spinsLose_text, totalFreeSpins.ToString());
			SetText(_spinsWin_text, totalFreeSpins.ToString());
			// With no win the total-win fields show the spin count instead. For example, winAmount
			// 0 and totalFreeSpins 10 sets all three groups to "10", selects "lose" and clears the
			// checkbox.
			SetText(_totalwin_text, winAmount > 0 ? winAmount.ToCommaSeparatedString() : totalFreeSpins.ToString());
			_back_button.TouchUp += (o, touch, arg3) => DoClose(_share_checkbox != null && _share_checkbox.Down);
			if (_page != null && state != null)
			{
				_page.StateMachine.PostEvent(new ParamEvent<FastString>(state.Id));
			}
		}

		private static void SetText(IEnumerable<TextSceneObject> textsFields, string value)
		{
			if (textsFields != null)
			{
				foreach (var textsField in textsFields)
				{
					textsField.Text = value;
				}
			}
		}

		protected override void InitializeComponents()
		{
			_share_checkbox = _sceneObject.FindById<CheckBox>(FastString.Make("share_checkbox"));
			_back_button = _sceneObject.FindById<Button>(FastString.Make("back_button"));
			// Scenes without a "page" object fall back to the root, so _page is never null after
			// this line.
			_page = _sceneObject.FindById<SceneObject>(FastString.Make("page")) ?? _sceneObject;
			_totalwin_text = _page.FindAllById<TextSceneObject>(FastString.Make("totalwin_text"));
			_spinsLose_text = _page.FindAllById<TextSceneObject>(FastString.Make("spinsLose_text"));
			_spinsWin_text = _page.FindAllById<TextSceneObject>(FastString.Make("spinsWin_text"));
		}
	}
}
