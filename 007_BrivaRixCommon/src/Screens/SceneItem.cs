/*
 * Base for scene-backed objects. The constructor loads a scene resource by path, builds it under a
 * root child and copies its size and draw order onto itself. Initialize runs once, resolving child
 * references in InitializeComponents before OnInitialized, so subclasses can wire handlers to
 * fields already found.
 */
using Evtero;
using Evtero.Content;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using Evtero.Scene;
using Slots.Common;

namespace BrivaRix.Common.Screens
{
    public abstract class SceneItem : SceneObject
    {
        protected SceneObject _sceneObject;

	    protected SoundManager SoundManager = Static.SoundManager;

        protected SceneItem(IContentManager contentManager, string scenePath) : base(Static.Game, contentManager)
        {
            var sceneBuilder = new SceneBuilder(Static.Game, contentManager);
            var sceneResource = contentManager.Load<SceneResource>(scenePath);
            _sceneObject = sceneBuilder.BuildSceneObject<SceneObject>("root".Make(), sceneResource);
            AddChild(_sceneObject);
            Model.Size = _sceneObject.Model.Size;
            DrawOrder = _sceneObject.DrawOrder;
        }

        public override void Initialize()
        {
            // The guard makes repeat calls do nothing, so handlers are not attached twice.
            if (!IsInitialized)
            {
                base.Initialize();
                InitializeComponents();
                OnInitialized();
            }
        }

        protected virtual void InitializeComponents()
        {}

        protected virtual void OnInitialized()
        {
        }
    }
}
