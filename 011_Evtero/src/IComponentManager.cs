using Evtero.Scene;

namespace Evtero
{
    /// <summary>
    /// The stack of scenes the game updates and draws, the top one drawn last and touched first.
    /// </summary>
    public interface IComponentManager
    {
        /// <summary>Puts the object on top, active, and initializes it; an object already in is moved to the top.</summary>
        void Add(SceneObject sceneObject, ComponentOption option = null);

        /// <summary>Takes the object off, and then does with it as the mode says (see SceneObject).</summary>
        bool Remove(SceneObject sceneObject, ComponentRemoveMode mode = ComponentRemoveMode.Deinitialize);

        bool Contains(SceneObject sceneObject);

        /// <summary>Takes the top object off and returns it; null when there is none.</summary>
        SceneObject RemoveTop(ComponentRemoveMode mode = ComponentRemoveMode.Deinitialize);

        /// <summary>Moves an object that is in to the top.</summary>
        void RaiseToTop(SceneObject sceneObject);

        /// <summary>The top object; null when there is none.</summary>
        SceneObject Top();
    }
}
