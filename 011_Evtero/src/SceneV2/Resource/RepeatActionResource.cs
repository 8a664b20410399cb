using Evtero.JSON;
using Evtero.Actions;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// Repeating interval action.
	/// </summary>
	public class RepeatActionResource
	{
		/// <summary>
		/// Cycle count.
		/// </summary>
		[JSONValue(Name="iterations")]
		public int Iterations;
		/// <summary>
		/// Action.
		/// </summary>
		public object Action;
	}
}
