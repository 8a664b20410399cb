namespace Evtero.Content
{
	/// <summary>
	/// The base of the descriptions of widgets.
	/// </summary>
	public class WidgetDescription : SceneObjectDescription
	{
	}
}
