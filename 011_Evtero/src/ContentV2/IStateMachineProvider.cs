/*
 * Declares a source of state machine resources for the second scene format.
 */
using Evtero.SceneV2.Resource;

namespace Evtero.ContentV2
{
	public interface IStateMachineProvider
    {
		StateMachineResource GetStateMachineResource();
    }
}
