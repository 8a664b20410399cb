namespace Evtero.Scene.Widgets.Styles
{
	/// <summary>
	/// Represents the style of a widget, as an <see cref="IStyleFactory"/> gives it.
	/// </summary>
	public class Style
	{
	}
}
