/*
 * Loads scene resources from files and builds SceneObjects from them. LoadScene defaults its key
 * to "root", and Clear accepts either a file name or a scene object.
 */
using Evtero.Scene;
using Evtero.SceneV2.Resource;

namespace MinigameEngine.Infrastructure.Interface
{
    public interface IResourceManager
    {
        SceneObject BuildScene(SceneResource source);
        SceneResource LoadResource(string sceneFile);
        SceneObject LoadScene(string sceneFile,string key = "root");
        void Clear(string sceneFile);
        void Clear(SceneObject sceneFile);
    }
}
