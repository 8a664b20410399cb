using System.Collections.Generic;
using Evtero.Content;
using Evtero.MVC;
using Evtero.Scene;
using Evtero.SceneV2.Resource;

namespace Evtero.SceneV2.Scroll
{
    /// <summary>
    /// A scroll item made of the "root" object of a scene file: what a data view binding hands a
    /// table view for a row. Initialize builds and initializes the object, so its state machines
    /// run before the first data is set; then the subclass finds its parts (InitializeComponents)
    /// and finishes (OnInitialized).
    /// </summary>
    /// <remarks>
    /// The view shows the object in a wrapper, the item's only view, which it places at the row;
    /// so the object keeps the position the scene gives it. The item is as large as the object.
    /// </remarks>
    public abstract class ScrollSceneItem : IScrollItem
    {
        readonly string sceneFile;

        protected SceneObject _sceneObject;

        protected readonly List<SceneObject> _wrappedDetachedSceneObjects = new List<SceneObject>();

        protected ScrollSceneItem(IContentManager contentManager, string sceneFile)
        {
            ContentManager = contentManager;
            this.sceneFile = sceneFile;
        }

        /// <summary>Where the scene file and everything in it is loaded from.</summary>
        public IContentManager ContentManager { get; private set; }

        public IReadOnlyList<SceneObject> Views
        {
            get { return _wrappedDetachedSceneObjects; }
        }

        /// <summary>The object's size; empty before Initialize.</summary>
        public Size ItemSize
        {
            get { return _sceneObject != null ? _sceneObject.Model.Size : Size.Empty; }
        }

        /// <summary>Builds the item for the game running now; does nothing the second time.</summary>
        public void Initialize()
        {
            if (_sceneObject != null)
                return;

            var builder = new SceneBuilder(Static.Game, ContentManager);
            _sceneObject = builder.BuildSceneObject<SceneObject>("root", ContentManager.Load<SceneResource>(sceneFile));
            var wrapper = new SceneObject(_sceneObject.Game, ContentManager);
            wrapper.AddChild(_sceneObject);
            wrapper.Initialize();
            _wrappedDetachedSceneObjects.Add(wrapper);

            InitializeComponents();
            OnInitialized();
        }

        protected virtual void InitializeComponents()
        {
        }

        protected virtual void OnInitialized()
        {
        }

        /// <summary>Disposes the views, and the object with them.</summary>
        public void Dispose()
        {
            for (int i = 0; i < _wrappedDetachedSceneObjects.Count; i++)
                _wrappedDetachedSceneObjects[i].Dispose();
            _wrappedDetachedSceneObjects.Clear();
        }
    }
}
