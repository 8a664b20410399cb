using Evtero.Scene;

namespace BrivaRix.Common.Screens.Slot
{
    /// <summary>
    /// Holds a scene still while dialogs are open over it: the first lock stops its updates, the
    /// release of the last lock lets them go on.
    /// </summary>
    public class SceneObjectLocker
    {
        private readonly SceneObject _sceneObject;
        private int _locks;

        public SceneObjectLocker(SceneObject sceneObject)
        {
            _sceneObject = sceneObject;
        }

        public void Lock()
        {
            if (_locks++ == 0)
            {
                _sceneObject.Active = false;
            }
        }

        public void Release()
        {
            if (_locks > 0 && --_locks == 0)
            {
                _sceneObject.Active = true;
            }
        }
    }
}
