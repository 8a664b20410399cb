/*
 * Adds an element-id attribute that is evaluated against each message context into a list of
 * element names. The list is passed to the subclass's three-argument GetExecutorCore. Load and
 * Save extend the base XML handling with this attribute.
 */
namespace MinigameEngine.Infrastructure.Executor.Container
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using Extensions;
    using Message;
    using OnceExecute;
    using System.Linq;
    using Evtero.Scene;

    public abstract class ElementExecuteContainer : BaseExecuteContainer
    {
        private const string ElementIdAttribute = "elementId";

        protected abstract IEnumerable<IOnceExecute> GetExecutorCore(SceneObject scene, List<string> elements, MessageContext context);

        public string ElementId { get; set; }

        protected ElementExecuteContainer(ExecuteType type)
            : base(type)
        { }

        protected override IEnumerable<IOnceExecute> GetExecutorCore(SceneObject scene, MessageContext context)
        {
            // The id is evaluated on every call, so one attribute can name several elements, and
            // ToList fixes the list once for the subclass.
            var elements = context.EvalAsEnumerable<string>(ElementId).ToList();
            return GetExecutorCore(scene, elements, context);
        }

        public override void Load(XElement element)
        {
            base.Load(element);
            ElementId = element.GetAttributeAsString(ElementIdAttribute);
        }

        public override XElement Save()
        {
            var element = base.Save();
            // Unlike the duration, the raw ElementId text is saved, not the evaluated names.
            element.AddAtrribute(ElementIdAttribute, ElementId);
            return element;
        }
    }
}
