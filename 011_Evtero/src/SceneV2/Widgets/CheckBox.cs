using System;
using Evtero.Content;

namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents check boxes: a click turns Down over. The state machine is posted "down" or "up"
	/// for the state, not for the touch.
	/// </summary>
	public class CheckBox : AbstractButton
	{
		static readonly PropertyMap propertyMap = CreatePropertyMap<CheckBox>();

		bool down;

		public CheckBox()
		{
		}

		public CheckBox(Game game, IContentManager contentManager)
			: base(game, contentManager)
		{
		}

		/// <summary>
		/// Whether the box is checked.
		/// </summary>
		public bool Down
		{
			get { return down; }
			set
			{
				if (down != value)
				{
					down = value;
					PostStateMachineEvent(down ? "down" : "up");
					if (StateChanged != null)
						StateChanged(down);
				}
			}
		}

		public event Action<bool> StateChanged;

		protected override PropertyMap GetPropertyMap()
		{
			return propertyMap;
		}

		protected override void RegisterProperties(PropertyMap map)
		{
			map.Register<CheckBox, bool>("Down", (o, v) => o.Down = v, o => o.Down, false);
			base.RegisterProperties(map);
		}

		protected override void OnPressedChanged(bool pressed)
		{
		}

		protected override void OnClicked()
		{
			Down = !Down;
			base.OnClicked();
		}
	}
}
