/*
 * Builds a counting animation over text labels. All labels matching any of the given element ids
 * are gathered. One CounterDigitAction running over ActionDuration is then wrapped into an
 * executor through CreateActionExecutor.
 */
using System.Collections.Generic;
using System.Linq;
using MinigameEngine.Infrastructure.Executor.CustomAction;
using MinigameEngine.Infrastructure.Executor.Extensions;
using MinigameEngine.Infrastructure.Executor.Message;
using MinigameEngine.Infrastructure.Executor.OnceExecute;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.Container
{
    internal class CounterTextExecuteContainer : StartEndExecuteContainer
    {
        public CounterTextExecuteContainer()
            : base(ExecuteType.IncrementAction)
        {
        }

        protected override IEnumerable<IOnceExecute> GetExecutorCore(SceneObject scene, List<string> elements,
            MessageContext context)
        {
            // With no start value given, the counter begins at 0 and is built with the end value only.
            var noStartValue = string.IsNullOrEmpty(StartValue);
            var start = noStartValue ? 0 : System.Convert.ToInt32(context.Eval(StartValue));
            // Both values are evaluated through the context and converted with Convert.ToInt32,
            // which throws for non-numeric results.
            var end = System.Convert.ToInt32(context.Eval(EndValue));
            // A given start must be below the end, so start 10 and end 5 produce no executor. An
            // empty start always counts toward the end.
            if (start < end || noStartValue)
            {
                var labels = new List<BaseTextLabel>();
                foreach (var elementId in elements)
                {
                    labels.AddRange(scene.FindAllByUniqueId(elementId).OfType<BaseTextLabel>());
                }
                CounterDigitAction action = noStartValue
                    ? new CounterDigitAction(labels, end, (float) ActionDuration)
                    : new CounterDigitAction(labels, start, end, (float) ActionDuration);

                yield return this.CreateActionExecutor(action, scene);
            }
        }
    }
}
