using System;
using System.Collections.Generic;

using Android.Views;

using Evtero.Input;

namespace Evtero.Android.Input {
	/// <summary>
	/// Turns the activity's motion events into touches for its listeners, on the game thread. A
	/// gesture follows its first finger: others that come down meanwhile are not reported.
	/// </summary>
	public class AndroidTouchPanel : ITouchPanel {
		const int NoPointer=-1;

		readonly IThreadEnvironment gameThread;
		readonly List<ITouchListener> listeners=new List<ITouchListener>();
		int pointerId=NoPointer;
		Touch begin;
		
		public AndroidTouchPanel(IThreadEnvironment gameThread) {
			this.gameThread=gameThread;
		}

		/// <summary>
		/// Listeners are kept on the game thread, where the touches are told.
		/// </summary>
		public void AddListener(ITouchListener listener) {
			listeners.Add(listener);
		}

		public void RemoveListener(ITouchListener listener) {
			listeners.Remove(listener);
		}

		/// <summary>
		/// Called on the UI thread with each motion event of the screen.
		/// </summary>
		public void OnTouchEvent(MotionEvent e) {
			Touch first=begin;
			switch(e.ActionMasked) {
				case MotionEventActions.Down:
					pointerId=e.GetPointerId(0);
					begin=MakeTouch(e, 0);
					first=begin;
					Tell(l => l.Begin(first));
					break;
				case MotionEventActions.Move: {
					int index=pointerId==NoPointer ? -1 : e.FindPointerIndex(pointerId);
					if(index>=0) {
						Touch move=MakeTouch(e, index);
						Tell(l => l.Move(first, move));
					}
					break;
				}
				case MotionEventActions.PointerUp:
				case MotionEventActions.Up:
					// Up is the last finger leaving, PointerUp another one: either ends the gesture
					// when it is the finger followed.
					if(pointerId!=NoPointer && e.GetPointerId(e.ActionIndex)==pointerId) {
						Touch up=MakeTouch(e, e.ActionIndex);
						Tell(l => l.End(first, up));
						pointerId=NoPointer;
					}
					break;
				case MotionEventActions.Cancel:
					if(pointerId!=NoPointer) {
						Tell(l => l.Cancel());
						pointerId=NoPointer;
					}
					break;
			}
		}

		static Touch MakeTouch(MotionEvent e, int index) {
			return new Touch(new Point((int)e.GetX(index), (int)e.GetY(index)), TimeSpan.FromMilliseconds(e.EventTime));
		}

		void Tell(Action<ITouchListener> tell) {
			gameThread.MarshalAsync(() => {
				foreach(var listener in listeners.ToArray())
					tell(listener);
			});
		}
	}
}
