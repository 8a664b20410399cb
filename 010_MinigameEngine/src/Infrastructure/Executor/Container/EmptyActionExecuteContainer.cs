/*
 * Produces a single executor wrapping an EmptyAction whose duration is the container's
 * ActionDuration, so this action type takes time without changing the scene.
 */
using System.Collections.Generic;
using MinigameEngine.Infrastructure.Executor.Message;
using Evtero;
using Evtero.Actions;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.Container
{
    /// <summary>
    /// Container for empty action.
    /// </summary>
    public class EmptyActionExecuteContainer : ActionExecuteContainer
    {
        public EmptyActionExecuteContainer()
            : base(ExecuteType.EmptyAction)
        {
        }

        protected override IEnumerable<OnceExecute.IOnceExecute> GetExecutorCore(SceneObject scene, List<string> elements, MessageContext context)
        {
            // The scene elements and the message context are not read, and exactly one executor is
            // yielded no matter how many elements are passed.
            var action = new EmptyAction {Duration = this.ActionDuration};
            yield return this.CreateActionExecutor(action, scene);
        }
    }
}
