/*
 * Gives event-raising classes helpers that call a handler with this object as sender, and do
 * nothing when no handler is attached.
 */
using System;

namespace MinigameEngine.Core
{
    public abstract class EventBaseEntity
    {
        protected void RaiseEvent(EventHandler handler, EventArgs args)
        {
            if (handler != null)
                handler(this, args);
        }

        protected void RaiseEvent<T>(EventHandler<T> handler, T args)
        {
            if (handler != null)
                handler(this, args);
        }
    }
}
