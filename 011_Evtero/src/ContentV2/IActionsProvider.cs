/*
 * Declares a source of action resources for the second scene format.
 */
using Evtero.SceneV2.Resource;

namespace Evtero.ContentV2
{
    public interface IActionsProvider
    {
		ActionsResource GetActionsResource();
    }
}
