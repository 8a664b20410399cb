/*
 * Resolves a game, a thread environment or a context to its SynchronizationContext and makes that
 * context awaitable through SwitchAwaiter, so callers can write await SwitchContext.To(game).
 */
using System.Threading;

namespace Evtero
{
    public static class SwitchContext
    {
        public static SynchronizationContext To(Game game)
        {
            return game.Platform.GameThreadEnvironment.SynchronizationContext;
        }

        public static SynchronizationContext To(IThreadEnvironment environment)
        {
            return environment.SynchronizationContext;
        }

        /// <summary>
        /// Identity overload, so a context can be passed wherever the other To overloads are used.
        /// </summary>
        public static SynchronizationContext To(SynchronizationContext context)
        {
            return context;
        }

        public static SwitchAwaiter GetAwaiter(this SynchronizationContext context)
        {
            return new SwitchAwaiter(context);
        }
    }
}
