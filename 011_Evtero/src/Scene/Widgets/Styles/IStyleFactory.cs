namespace Evtero.Scene.Widgets.Styles
{
	/// <summary>
	/// Represents factory objects for the widget styles.
	/// </summary>
	public interface IStyleFactory
	{
		/// <summary>
		/// Gets the widget style for the specified widget.
		/// </summary>
		/// <param name="widget"><see cref="Widget"/> object to get the style for.</param>
		Style GetStyle(Widget widget);
	}
}
