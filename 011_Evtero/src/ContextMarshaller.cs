/*
 * Runs actions on a game's or thread environment's SynchronizationContext, either blocking until
 * the action is done or queuing it without waiting; the Game and IThreadEnvironment overloads only
 * resolve the context and forward to the SynchronizationContext versions.
 */
using System;
using System.Threading;

namespace Evtero
{
    public static class ContextMarshaller
    {
        public static void Marshal(this Game game, Action action)
        {
            Marshal(game.Platform.GameThreadEnvironment.SynchronizationContext, action);
        }

        public static void MarshalAsync(this Game game, Action action)
        {
            MarshalAsync(game.Platform.GameThreadEnvironment.SynchronizationContext, action);
        }

        /// <summary>
        /// Checked when each action actually runs, so setting it also skips actions already queued
        /// but not yet executed.
        /// </summary>
        public static bool Disabled { get; set; }
        
        public static void Marshal(this IThreadEnvironment environment, Action action)
        {
            Marshal(environment.SynchronizationContext, action);
        }

        public static void MarshalAsync(this IThreadEnvironment environment, Action action)
        {
            MarshalAsync(environment.SynchronizationContext, action);
        }

        public static void Marshal(this SynchronizationContext context, Action action)
        {
            // When already on the target context the action runs inline; otherwise Send blocks the
            // caller until the context has run it.
            if (ReferenceEquals(context, SynchronizationContext.Current))
            {
				if(!Disabled)
                    action();
            }
            else
            {
                context.Send(o =>
                {
					if(!Disabled)
                        action();
                }, null);
            }
        }

        public static void MarshalAsync(this SynchronizationContext context, Action action)
        {
            // Post returns at once and the action runs later on the context, even when called from
            // that same context.
            context.Post(o =>
            {
				if(!Disabled)
                    action();
            }, null);
        }
    }
}
