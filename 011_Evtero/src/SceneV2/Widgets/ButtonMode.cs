namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents <see cref="Button"/> widget modes.
	/// </summary>
	public enum ButtonMode
	{
		/// <summary>
		/// Normal button mode: the button is sensitive to the touch events that
		/// are outside of its boundaries, or the button has not been captured.
		/// </summary>
		Normal,
		/// <summary>
		/// The button only reacts to the touch events that hit the button within
		/// the boundaries, after the button is captured.
		/// </summary>
		LostWhenOutSide
	}
}
