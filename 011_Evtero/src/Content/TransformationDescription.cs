/*
 * One keyframe: a time, a value of type T, and control points before and after it.
 */
namespace Evtero.Content
{
	public class TransformationDescription<T>
	{
		[JSON.JSONValue(Name="time")]
		public float Time;

		/// <summary>
		/// Unlike the other fields, this JSONValue gives no Name.
		/// </summary>
		[JSON.JSONValue()]
		public T value;

		[JSON.JSONValue(Name="previousControlPoint")]
		public T PreviousControlPoint;

		[JSON.JSONValue(Name="nextControlPoint")]
		public T NextControlPoint;
	}
}
