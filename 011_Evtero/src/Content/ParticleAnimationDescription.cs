/*
 * JSON pair of a time and a duration, both floats.
 */
namespace Evtero.Content
{
	public class ParticleAnimationDescription
	{
		[JSON.JSONValue(Name="time")]
		public float Time;

		[JSON.JSONValue(Name="duration")]
		public float Duration;
	}
}
