/*
 * Runs a queue of interval actions one after another as a single action, and more actions can be
 * appended with AddAction while it runs. Only the head of the queue is stepped; when it reports
 * done it is removed and the next one is begun. Ending early makes every remaining action begin
 * and end at once, so each one reaches its final state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Evtero.Actions;

namespace BrivaRix.Common.Screens.SuperBonus
{
  public class MutableSequenceAction : AbstractIntervalAction
  {
    private readonly Queue<AbstractIntervalAction> _queue;


    public MutableSequenceAction(params AbstractIntervalAction[] actions)
    {
      _queue = new Queue<AbstractIntervalAction>(actions);
    }

    public void AddAction(AbstractIntervalAction action)
    {
      _queue.Enqueue(action);
    }

    public override void Begin()
    {
      base.Begin();
      // Needs at least one queued action, because Peek throws on an empty queue.
      AbstractIntervalAction current = _queue.Peek();
      current.Begin();
    }

    public override void End()
    {
      if (!IsDone)
      {
        // Ends the running head first, then begins and ends each pending action in queue order.
        AbstractIntervalAction current = _queue.Dequeue();
        current.End();
        while (_queue.Count > 0)
        {
          current = _queue.Dequeue();
          current.Begin();
          current.End();
        }
      }
      base.End();
    }

    protected override void Update(float elapsedtime, float lastupdatetime)
    {
      if (_queue.Count > 0)
      {
        AbstractIntervalAction current = _queue.Peek();
        current.Step(lastupdatetime);

        // With [A, B], once A finishes it is dequeued and B is begun, but B is first stepped on
        // the next update.
        while (current.IsDone)
        {
          _queue.Dequeue();
          if (_queue.Count <= 0)
          {
            break;
          }

          current = _queue.Peek();
          current.Begin();
        }
      }
    }

    protected override bool Finished()
    {
      // Also true while the last action is done but not yet dequeued.
      return _queue.Count == 0 ||
             _queue.Count == 1 && _queue.Peek().IsDone;
    }
  }
}
