using Evtero.Content;

namespace Evtero.Scene
{
    /// <summary>
    /// Scene node that draws TrueType text wrapped at spaces to the object's width.
    /// </summary>
    public class MultilineTTFSceneObject : TTFSceneObject
    {
        public MultilineTTFSceneObject()
        {
        }

        public MultilineTTFSceneObject(Game game, IContentManager manager)
            : base(game, manager)
        {
        }

        protected override int WrapWidth
        {
            get { return Model.Size.Width; }
        }
    }
}
