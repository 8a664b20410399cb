/*
 * Placeholder description naming its particle setup by string.
 */
namespace Evtero.Content
{
	public class ParticleSceneObjectDescription : PlaceHolderDescription
	{
		[JSON.JSONValue(Name="particles")]
		public string ParticlesName;

		public ParticleSceneObjectDescription()
		{
		}
	}
}
