/*
 * Builds a round component from its configuration by finding the buttons it controls in the round
 * scene, creating them first when the behaviour is dynamic. For each index from 0 to
 * Template.Count - 1, a dynamic configuration copies a container from a source scene into a
 * numbered placeholder. The button is then looked up by a numbered id, and buttons that are not
 * found are left out. The configured type decides between a ButtonsComponent over the whole list
 * and a ShareComponent over the first button.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MinigameEngine.Infrastructure.Interface;
using MinigameEngine.Infrastructure.Configuration;
using MinigameEngine.Infrastructure.Executor.Extensions;
using MinigameEngine.Infrastructure.Enums;
using Evtero;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Evtero.SceneV2.Resource;

namespace MinigameEngine.Core.Components
{
    public class TouchableFactory
    {
        private readonly IResourceManager _resourceManager;
        private readonly SceneObject _rootScene;
        /// <summary>
        /// Loaded on first use and reused by later calls, whatever scene file is asked for then.
        /// </summary>
        private SceneResource _sceneResource;

        public TouchableFactory(SceneObject roundScene, IResourceManager resourceManager)
        {
            _rootScene = roundScene;
            _resourceManager = resourceManager;
        }

        public IRoundComponent Create(ComponentConfiguration configuration)
        {
            var buttons = new List<AbstractButton>();
            for (int i = 0; i < configuration.Template.Count; i++)
            {
                if (configuration.Behaviour == BehaviourType.Dynamic)
                {
                    var sourceId = configuration.Creation.SourceId;
                    // Ids are format strings filled with the index. Example: a template of
                    // "Button{0}" gives "Button2" for i = 2.
                    var templateId = string.Format(configuration.Creation.TemplateId, i);
                    var placeHolderId = string.Format(configuration.PlaceHolder.Value, i);
                    var rootPlaceHolder = _rootScene.FindById<SceneObject>(placeHolderId);
                    CreateDynamic(GetResource(configuration.Creation.SourceScene), rootPlaceHolder, sourceId, templateId, i);
                }
                // Runs for static and dynamic behaviour alike, so a dynamic button is looked up
                // after its container has been attached.
                var templateValue = configuration.Template.Value;
                var btnId = string.Format(templateValue, i);
                var btn = CreateStaticButton(_rootScene, btnId);
                if (btn != null)
                    buttons.Add(btn);
            }
            switch (configuration.Type)
            {
                case ComponentType.ButtonSet:
                    return GetButtonComponent(buttons, configuration, _rootScene);
                case ComponentType.Share:
                    // Any further buttons are ignored. An empty list passes null.
                    return new ShareComponent(buttons.FirstOrDefault());
                default:
                    // Thrown for any component type other than ButtonSet and Share.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Virtual so that a subclass can supply another IButtonsComponent.
        /// </summary>
        protected virtual IButtonsComponent GetButtonComponent(List<AbstractButton> buttons, ComponentConfiguration configuration, SceneObject rootScene)
        {
            return new ButtonsComponent(buttons, configuration, rootScene);
        }

        private void CreateDynamic(SceneResource source, SceneObject target, string containerId, string newId, int index)
        {
            var scene = _resourceManager.BuildScene(source);
            var container = scene.FindById<SceneObject>(containerId);
            // The copied container gets the numbered template id before it is attached under the
            // placeholder.
            container.Id = newId;
            target.AddSceneAsChild(container);
        }

        private AbstractButton CreateStaticButton(SceneObject rootScene, string btnId)
        {
            // Looks up a dot-separated unique id. A missing object, or one that is not an
            // AbstractButton, gives null.
            var obj = rootScene.FindByUniqueId(btnId, '.') as AbstractButton;
            return obj;
        }

        private SceneResource GetResource(string sceneFile)
        {
            return _sceneResource ?? (_sceneResource = _resourceManager.LoadResource(sceneFile));
        }
    }
}
