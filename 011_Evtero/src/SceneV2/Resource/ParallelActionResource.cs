using Evtero.JSON;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// Parallel action resource.
	/// </summary>
	public class ParallelActionResource
	{
		/// <summary>
		/// Array of actions.
		/// </summary>
		public object[] Actions;
	}
}
