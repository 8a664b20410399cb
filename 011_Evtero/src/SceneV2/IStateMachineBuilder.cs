using Evtero.Scene;
using Evtero.SceneV2.Resource;
using Evtero.States;

namespace Evtero.SceneV2
{
	/// <summary>
	/// Represents state machine builders.
	/// </summary>
	public interface IStateMachineBuilder
	{
		/// <summary>
		/// Builds the specified state machine resource for the scene object.
		/// </summary>
		/// <param name="so">Scene object for the state machine.</param>
		/// <param name="smr">State machine resource.</param>
		/// <param name="sc">Scene object context.</param>
		StateMachine BuildStateMachine(SceneObject so, StateMachineResource smr, SceneObject sc);
	}
}
