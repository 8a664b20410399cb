using System;

namespace Evtero.Scene.Widgets.Styles
{
	/// <summary>
	/// Represents widget state.
	/// </summary>
	[Flags]
	public enum StyleState
	{
		/// <summary>
		/// The widget is not usable.
		/// </summary>
		None = 0,
		/// <summary>
		/// The widget is enabled, and it is ready to interact with user.
		/// </summary>
		Enabled = 1,
		/// <summary>
		/// The widget is toggled on.
		/// </summary>
		On = 2
	}
}
