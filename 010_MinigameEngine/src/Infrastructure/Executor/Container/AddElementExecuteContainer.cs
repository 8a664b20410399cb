/*
 * Builds deferred actions that load a scene from a source file and attach one of its elements
 * under a target in the running scene. The source attribute is stored alongside the base class's
 * target data. GetAction returns a closure, so the source path and target id are evaluated against
 * the message context only when the action runs.
 */
using System;
using System.Xml.Linq;
using MinigameEngine.Infrastructure.Executor.Extensions;
using MinigameEngine.Infrastructure.Executor.Message;
using MinigameEngine.Infrastructure.Executor.OnceExecute;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.Container
{
    public class AddElementExecuteContainer : TargetExecuteContainer
    {
        private const string SourceFileAttribute = "source";

        public AddElementExecuteContainer()
            : base(ExecuteType.AddComponentAction)
        {
        }


        public string SourceFile { get; set; }

        public override void Load(XElement element)
        {
            base.Load(element);
            SourceFile = element.GetAttributeAsString(SourceFileAttribute);
        }

        public override XElement Save()
        {
            var xElement = base.Save();
            xElement.SetAttributeValue(SourceFileAttribute, SourceFile);
            return xElement;
        }

        protected override Action GetAction(SceneObject scene, string element, string targetId, MessageContext context)
        {
            return () =>
            {
                var source = ResourceManager.LoadScene(context.EvalAsString(this.SourceFile), element);
                var elementInSource = source.FindByUniqueId(element);
                // If the element id is not found inside the loaded scene, the whole loaded scene
                // is attached instead and renamed to that id.
                if (elementInSource == null)
                {
                    elementInSource = source;
                    elementInSource.Id = element;
                }
                // A target id that matches nothing falls back to the scene itself.
                var target = scene.FindByUniqueId(context.EvalAsString(targetId)) ?? scene;
                target.AddSceneAsChild(elementInSource);
            };
        }
    }
}
