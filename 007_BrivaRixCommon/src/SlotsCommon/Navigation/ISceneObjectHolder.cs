using Evtero.Scene;

namespace Slots.Common.Navigation
{
    /// <summary>
    /// Something on screen through its scene object, which a view adds to and removes from the
    /// scene.
    /// </summary>
    public interface ISceneObjectHolder : INavigationBackSupport
    {
        SceneObject SceneObject { get; }
    }
}
