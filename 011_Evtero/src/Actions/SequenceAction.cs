/*
 * Runs interval actions one after another as a single action. Each child is stored with its start
 * offset, the sum of the durations before it, and Update steps the current child and moves to the
 * next once it reports IsDone. End on an unfinished sequence ends the current child, then calls
 * Begin and End on each remaining one, so every child gets its End call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Evtero.Actions
{
    public class SequenceAction : AbstractIntervalAction
    {
        bool ignoreDuration;
        int index;
        Tuple<float, AbstractIntervalAction>[] list;

        public SequenceAction(IList<AbstractIntervalAction> actions)
            :this(actions,false)
        {
        }

        public SequenceAction(IList<AbstractIntervalAction> actions, bool ignoreDuration)
        {
            this.ignoreDuration = ignoreDuration;

            index = 0;
            var count = actions.Count;
            list = new Tuple<float, AbstractIntervalAction>[count];

            if (ignoreDuration)
            {
                for (int i = 0; i < count; i++)
                {
                    list[i] = new Tuple<float, AbstractIntervalAction>(0, actions[i]);
                }
            }
            else
            {
                // Offsets accumulate: children of 2, 3 and 1 seconds get offsets 0, 2 and 5, and
                // the sequence Duration becomes 6. With ignoreDuration every offset is 0 and
                // Duration is left unchanged.
                for (int i = 0; i < count; i++)
                {
                    var action = actions[i];
                    list[i] = new Tuple<float, AbstractIntervalAction>(this.Duration, action);
                    this.Duration += action.Duration;
                }
            }
        }

        public SequenceAction(params AbstractIntervalAction[] actions)
            : this((IList<AbstractIntervalAction>)actions)
        {            
        }

        public ReadOnlyCollection<Tuple<float, AbstractIntervalAction>> ChildActions
        {
            get
            {
                return new ReadOnlyCollection<Tuple<float, AbstractIntervalAction>>(list);
            }
        }

        public override void Begin()
        {
            base.Begin();
            index = 0;
            // Needs at least one child, since an empty list has no element 0.
            list[index].Item2.Begin();
        }

        public override void End()
        {
            if (!IsDone)
            {
                list[index].Item2.End();

                for (int i = index + 1; i < list.Length; i++)
                {
                    list[i].Item2.Begin();
                    list[i].Item2.End();
                }

                index = list.Length - 1;
            }

            base.End();
        }

        protected override void Update(float elapsedtime, float lastupdatetime)
        {
            var action = list[index];
            action.Item2.Step(lastupdatetime);

            while (action.Item2.IsDone)
            {
                if (index >= list.Length - 1)
                    break;

                index++;
                action = list[index];
                action.Item2.Begin();

                if (!ignoreDuration)
                {
                    // Catch-up for the next child: with offsets 0 and 2, if the first child
                    // finishes when elapsed is 2.5, the second starts and is stepped with 0.5 at
                    // once; a negative gap is clamped to 0.
                    var value = elapsedtime - action.Item1;
                    if (value < 0)
                        value = 0;
                    action.Item2.Step(value);
                }
            }
        }

        protected override bool Finished()
        {
            return index == list.Length - 1 && list[index].Item2.IsDone;
        }
    }
}
