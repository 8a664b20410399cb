/*
 * Base for containers that run one deferred action per element against a target element. The
 * targetId attribute is evaluated into a list, and each element is paired with the target at its
 * index. Subclasses supply the action through GetAction, which is wrapped in a
 * SimpleActionOnceExecute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinigameEngine.Infrastructure.Executor.Extensions;
using MinigameEngine.Infrastructure.Executor.Message;
using MinigameEngine.Infrastructure.Executor.OnceExecute;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.Container
{
    public abstract class TargetExecuteContainer : ElementExecuteContainer
    {
        private const string TargetIdAttribute = "targetId";

        protected TargetExecuteContainer(ExecuteType type)
            : base(type)
        {
        }

        public string TargetId { get; set; }

        public override void Load(System.Xml.Linq.XElement element)
        {
            base.Load(element);
            TargetId = element.GetAttributeAsString(TargetIdAttribute);
        }

        public override System.Xml.Linq.XElement Save()
        {
            var xElement = base.Save();
            xElement.AddAtrribute(TargetIdAttribute, TargetId);
            return xElement;
        }

        protected override IEnumerable<IOnceExecute> GetExecutorCore(SceneObject scene, List<string> elements, MessageContext context)
        {
            // Only the first executor carries the container's IsInitial flag, and later ones get
            // false. With three elements and IsInitial true, the flags are true, false, false.
            var isInit = IsInitial;
            var targetIds = context.EvalAsEnumerable<string>(TargetId).ToList();

            // As an iterator, this body runs only when the result is enumerated.
            for (var i = 0; i < elements.Count; i++)
            {
                var element = elements[i];
                var targetId = targetIds.GetValueByIndex(i);
                IOnceExecute executor = new SimpleActionOnceExecute(GetAction(scene, element, targetId, context), isInit);
                isInit = false;
                yield return executor;
            }
        }

        protected abstract Action GetAction(SceneObject scene, string element, string targetId, MessageContext context);
    }
}
