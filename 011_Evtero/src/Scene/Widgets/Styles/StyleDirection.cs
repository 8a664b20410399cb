namespace Evtero.Scene.Widgets.Styles
{
	/// <summary>
	/// Represents layout direction.
	/// </summary>
	public enum StyleDirection
	{
		/// <summary>
		/// Left-to-right layout direction.
		/// </summary>
		LeftToRight,
		/// <summary>
		/// Right-to-left layout direction.
		/// </summary>
		RightToLeft
	}
}
