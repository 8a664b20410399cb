/*
 * Yields rotation executors that turn each listed element toward the objects named by the
 * evaluated end list by changing the element's skew through RotateToObject. Executors are produced
 * only when StartValue does not resolve to a scene object. Each one uses linear vector
 * interpolation and the container's duration.
 */
using System.Collections.Generic;
using MinigameEngine.Infrastructure.Executor.CustomAction;
using MinigameEngine.Infrastructure.Executor.Extensions;
using MinigameEngine.Infrastructure.Executor.Message;
using Evtero;
using Evtero.Actions;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.Container
{
    /// <summary>
    /// Container for rotate action.
    /// </summary>
    class RotateExecuteContainer : StartEndExecuteContainer
    {
        public RotateExecuteContainer()
            : base(ExecuteType.RotateElementAction)
        {
        }

        protected override IEnumerable<OnceExecute.IOnceExecute> GetExecutorCore(SceneObject scene,
            List<string> elements, MessageContext context)
        {
            var startObj = string.IsNullOrEmpty(this.StartValue) ? null : scene.FindByUniqueId(context.EvalAsString(this.StartValue));
            // Kept as a sequence rather than a list, so it is enumerated again for every element.
            var endObjs = context.EvalAsEnumerable<string>(this.EndValue);

            foreach (var element in elements)
            {
                var obj = scene.FindByUniqueId(element);
                AbstractIntervalAction action = null;

                // An element with several end objects gets several executors, one aiming at each
                // end object in list order.
                foreach (var item in endObjs)
                {
                    var endObj = scene.FindByUniqueId(item);

                    if (startObj == null)
                    {
                        action = new RotateToObject(obj, endObj);
                    }

                    if (action == null)
                    {
                        continue;
                    }

                    yield return this.CreateActionExecutor(action.WithInterpolateFunction((Vector2D a, Vector2D b, float c) => a + (b - a) * c).WithDuration(this.ActionDuration), scene);
                }
            }
        }
    }
}
