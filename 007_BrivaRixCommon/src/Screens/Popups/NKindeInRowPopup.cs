/*
 * Plays one of several numbered "show" animations in an inner popup and closes it when that
 * animation's enter action finishes.
 */
using System;

using Evtero;
using Evtero.Content;
using Evtero.Events;
using Evtero.Scene;
using Evtero.States;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Popups
{
	public class NKindeInRowPopup: InnerPopup<Unit>
	{
		private const string STATE_NAME_TOSHOW = "show";

		public NKindeInRowPopup (IContentManager sharedContentManager)
			:base(sharedContentManager, "five_of_a_kind/scene.object")
		{
		}

		public event Action Show = () => { };

		public override void OnShow ()
		{
			Show ();
		}

		public void Run(int count)
		{
			_sceneObject.StateMachine.PostEvent (new ParamEvent<FastString> ("empty"));

			// For example, Run(5) resets the scene with "empty" and looks up "show5". It attaches
			// a one-time Done handler that calls OnClosePopupCliked, and only then posts the
			// state.
			var stateAmin =	_sceneObject.StateMachine.FindStateById<State> (STATE_NAME_TOSHOW + count);
			global::Plugin.Utils.SubscribeFireOnceEvent (a => stateAmin.EnterAction.Done += a, a=> stateAmin.EnterAction.Done -= a, OnClosePopupCliked);
			_sceneObject.StateMachine.PostEvent (new ParamEvent<FastString> (stateAmin.Id));
		}
	}
}
