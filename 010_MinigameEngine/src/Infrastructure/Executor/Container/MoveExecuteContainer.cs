/*
 * Builds one move executor per listed element, moving each scene object toward the object named by
 * the matching entry of the evaluated end list. An optional start object is evaluated once and
 * shared by all elements; without it each element starts from where it stands. All the moves share
 * the container's duration, a linear vector interpolation and a time curve that raises progress to
 * the power of Speed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinigameEngine.Infrastructure.Executor.CustomAction;
using MinigameEngine.Infrastructure.Executor.Extensions;
using MinigameEngine.Infrastructure.Executor.Message;
using Evtero;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.Container
{
    /// <summary>
    /// Container for move action.
    /// </summary>
    public class MoveExecuteContainer : StartEndExecuteContainer
    {
        public MoveExecuteContainer()
            : base(ExecuteType.MoveElementAction)
        {
        }

        protected override IEnumerable<OnceExecute.IOnceExecute> GetExecutorCore(SceneObject scene,
            List<string> elements, MessageContext context)
        {
            // Assigned on the first iteration, so every move action built here reuses one delegate
            // instance.
            Func<float, float, float, float> timeFunc = null;

            var startObj = string.IsNullOrEmpty(this.StartValue) ? null : scene.FindByUniqueId(context.EvalAsString(this.StartValue));
            var endObjs = context.EvalAsEnumerable<string>(this.EndValue).ToList();

            for (int i = 0; i < elements.Count; i++)
            {
                var endObjKey = endObjs.GetValueByIndex(i);
                var endObj = scene.FindByUniqueId(endObjKey);

                var element = elements[i];
                var obj = scene.FindByUniqueId(element);
                // Because this is an iterator, the exception surfaces only when enumeration
                // reaches the missing element, after executors for earlier elements have already
                // been yielded.
                if (obj == null)
                {
                    throw new ArgumentException(string.Format("There are no element with id: {0}", element));
                }

                // With no start object the element is its own start, so MoveFromToObject's reset
                // to the start position leaves it where it is.
                var moveAction = new MoveFromToObject(obj, startObj ?? obj, endObj);
                moveAction.TimeFunction = timeFunc ?? (timeFunc = this.CalculateCustomTimeFunction);

                yield return this.CreateActionExecutor(moveAction.WithInterpolateFunction((Vector2D a, Vector2D b, float c) => a + (b - a) * c).WithDuration(this.ActionDuration), scene);
            }
        }

        /// <summary>
        /// Eases normalized time t as t^Speed: with Speed 2, t = 0.5 gives 0.25 (slow start), Speed
        /// 1 is linear, and Speed 0.5 gives about 0.71 (fast start).
        /// </summary>
        private float CalculateCustomTimeFunction(float t, float min, float max)
        {
            return (float)Math.Pow(t, this.Speed);
        }
    }
}
