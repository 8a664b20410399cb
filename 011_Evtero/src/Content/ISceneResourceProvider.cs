/*
 * Declares a source that produces one scene resource in the first scene format.
 */
using Evtero.Scene.Resource;


namespace Evtero.Content
{
    public interface ISceneResourceProvider
    {
        SceneResource GetSceneResource();
    }
}
