namespace Evtero.Content
{
	/// <summary>
	/// The base of the descriptions of buttons and check boxes.
	/// </summary>
	public abstract class AbstractButtonSceneObjectDescription : WidgetDescription
	{
	}
}
