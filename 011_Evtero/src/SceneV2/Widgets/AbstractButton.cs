using System;
using Evtero.Content;
using Evtero.Events;
using Evtero.Scene;

namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents buttons: a touch on the button captures it, and letting go over it clicks it. The
	/// button takes the touches it handles, so the objects below it do not get them.
	/// </summary>
	/// <remarks>
	/// A captured button that the touch leaves is let go: in <see cref="ButtonMode.Normal"/> it is
	/// pressed again when the touch comes back, in <see cref="ButtonMode.LostWhenOutSide"/> it is
	/// lost for that touch. A cancelled touch lets it go without a click; a long touch keeps it.
	/// </remarks>
	public abstract class AbstractButton : SceneObject
	{
		bool captured;
		bool pressed;

		protected AbstractButton()
		{
		}

		protected AbstractButton(Game game, IContentManager contentManager)
			: base(game, contentManager)
		{
			IsTouchable = true;
		}

		public ButtonMode Mode { get; set; }

		/// <summary>
		/// Whether a touch holds the button down now.
		/// </summary>
		public bool Pressed
		{
			get { return pressed; }
		}

		public event Action Clicked;

		protected override void RegisterProperties(PropertyMap map)
		{
			map.Register<AbstractButton, ButtonMode>("Mode", (o, v) => o.Mode = v, o => o.Mode, ButtonMode.Normal);
			base.RegisterProperties(map);
		}

		protected override void OnTouch(AbstractTouchEvent e)
		{
			base.OnTouch(e);
			if (e is TouchEvent)
			{
				captured = true;
				SetPressed(true);
			}
			else if (!captured)
			{
				return;
			}
			else if (e is MoveEvent)
			{
				bool inside = HitTest(((MoveEvent)e).MoveTouch.Location);
				if (!inside && Mode == ButtonMode.LostWhenOutSide)
					captured = false;
				SetPressed(inside && captured);
			}
			else if (!(e is LongTouchEvent))
			{
				captured = false;
				SetPressed(false);
				var up = e as UpEvent;
				if (up != null && HitTest(up.UpTouch.Location))
					OnClicked();
			}
			e.Accept();
		}

		/// <summary>
		/// Posts "down" when the button is pressed and "up" when it is let go.
		/// </summary>
		protected virtual void OnPressedChanged(bool pressed)
		{
			PostStateMachineEvent(pressed ? "down" : "up");
		}

		protected virtual void OnClicked()
		{
			if (Clicked != null)
				Clicked();
		}

		void SetPressed(bool value)
		{
			if (pressed != value)
			{
				pressed = value;
				OnPressedChanged(value);
			}
		}
	}
}
