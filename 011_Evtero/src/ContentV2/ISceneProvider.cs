/*
 * Declares a source of scene resources for the second scene format.
 */
using Evtero.SceneV2.Resource;

namespace Evtero.ContentV2
{
    public interface ISceneProvider
    {
		SceneResource GetSceneResource();
    }
}
