/*
 * Exposes a scene object's model angle as an IRotateable so RotationController can turn scene
 * graphics, and reads and writes pass straight through.
 */
using Evtero.Scene;

namespace BrivaRix.Common.Screens.DailyBonus
{
    public class SceneObjectRotateableAdapter : IRotateable
    {
        private readonly SceneObject _sceneObject;

        public SceneObjectRotateableAdapter(SceneObject sceneObject)
        {
            _sceneObject= sceneObject;
        }

        public float Angle
        {
            get { return _sceneObject.Model.Angle; }
            set { _sceneObject.Model.Angle = value; }
        }
    }
}
