/*
 * Base for containers that run a timed action on scene elements. The duration attribute is kept as
 * text at Load and turned into a number on every run. GetExecutorCore sets ActionDuration before
 * calling the element-resolving base, so subclasses can read it when they build actions.
 */
namespace MinigameEngine.Infrastructure.Executor.Container
{
    using System;
    using System.Xml.Linq;
    using Extensions;
    using Message;
    using Evtero.Actions;
    using Evtero.Scene;
    using OnceExecute;

    public abstract class ActionExecuteContainer : ElementExecuteContainer
    {
        private const string DurationAttribute = "duration";       

        protected ActionExecuteContainer(ExecuteType type)
            : base(type)
        { }

        public string DurationString { get; set; }

        public int ActionDuration { get; set; }

        protected override System.Collections.Generic.IEnumerable<IOnceExecute> GetExecutorCore(SceneObject scene, MessageContext context)
        {
            int duration;
            // A literal such as "500" is used directly. Any other text is evaluated as an
            // expression against the message context and converted to an int.
            if (int.TryParse(DurationString, out duration))
            {
                ActionDuration = duration;
            }
            else
            {
                ActionDuration = Convert.ToInt32(context.Eval(DurationString));
            }
            return base.GetExecutorCore(scene, context);
        }


        public override void Load(XElement element)
        {
            base.Load(element);
            DurationString = element.GetAttributeAsString(DurationAttribute);
        }

        public override XElement Save()
        {
            var element = base.Save();
            // Save writes the last resolved ActionDuration and not DurationString, so an
            // expression is saved as the number from the latest run, or 0 if there has been no
            // run.
            element.AddAtrribute(DurationAttribute, ActionDuration);
            return element;
        }

        protected IOnceExecute CreateActionExecutor(AbstractAction action, SceneObject scene)
        {
            // The executor receives the container's IsInitial flag.
            return new ActionOnceExecute(action, scene, IsInitial);
        }

    }
}
