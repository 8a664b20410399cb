/*
 * Holds one icon to draw, together with its position and an id.
 */
namespace ReelsEngine.ReelsSceneObjects
{
    using Evtero.Scene;
    using Evtero;

    public class IconsInfo
    {
        public SceneObject Icon;
        public Vector2D Position;
        public int Id;
    }
}
