namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents scroll bar visibility style.
	/// </summary>
	public enum ScrollBarStyle
	{
		/// <summary>
		/// Automatic scroll bar appearance, supposed to be defined in the application
		/// style file.
		/// </summary>
		Auto,
		/// <summary>
		/// The scroll bar is visible when the content size is greater than the viewport size.
		/// </summary>
		DependsContent,
		/// <summary>
		/// The scroll bar is always visible.
		/// </summary>
		AlwaysVisible,
		/// <summary>
		/// The scroll bar is never visible.
		/// </summary>
		Hidden
	}
}
