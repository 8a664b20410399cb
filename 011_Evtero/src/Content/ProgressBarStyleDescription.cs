/*
 * Scene object description with colours for minimum, middle and maximum. The constructor
 * pre-creates each colour, so none starts null.
 */
namespace Evtero.Content
{
	public class ProgressBarStyleDescription : SceneObjectDescription
	{
		[JSON.JSONValue(Name="minColor")]
		public ColorDescription MinColor;

		[JSON.JSONValue(Name="middleColor")]
		public ColorDescription MiddleColor;

		[JSON.JSONValue(Name="maxColor")]
		public ColorDescription MaxColor;

		public ProgressBarStyleDescription()
		{
			MinColor = new ColorDescription();
			MiddleColor = new ColorDescription();
			MaxColor = new ColorDescription();
		}
	}
}
