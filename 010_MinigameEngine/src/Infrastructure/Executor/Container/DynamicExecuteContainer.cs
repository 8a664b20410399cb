/*
 * Runs an action supplied by the incoming message rather than one described in the data. The
 * container stores only an action name and, at execution time, looks that name up in the message's
 * dynamic action table.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using MinigameEngine.Infrastructure.Executor.Extensions;
using MinigameEngine.Infrastructure.Executor.Message;
using MinigameEngine.Infrastructure.Executor.OnceExecute;
using Evtero.Actions;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.Container
{
	internal class DynamicExecuteContainer : BaseExecuteContainer
    {
        private const string ActionNameAttribute = "name";

        public DynamicExecuteContainer()
            : base(ExecuteType.DynamicAction)
        {
        }

        protected string ActionName;

        protected override IEnumerable<IOnceExecute> GetExecutorCore(SceneObject scene, MessageContext context)
        {
			// If the message carries no table or has no entry under the name, nothing is yielded
			// and the step does nothing.
			if (context.Message.DynamicActions != null && context.Message.DynamicActions.ContainsKey(ActionName))
            {
                var action = context.Message.DynamicActions[ActionName];
                // The action runs against the current scene with this container's IsInitial flag.
                yield return new ActionOnceExecute(action, scene, IsInitial);
            }
        }

        public override void Load(XElement element)
        {
            // Base settings are read first, then the action name.
            base.Load(element);
            ActionName = element.GetAttributeAsString(ActionNameAttribute);
        }

        public override XElement Save()
        {
            var xElement = base.Save();
            xElement.AddAtrribute(ActionNameAttribute, ActionName);
            return xElement;
        }
    }
}
