/*
 * Process-wide registry of the active-object dispatchers it creates. Creation and release lock the
 * set so threads can call them at the same time; release removes one dispatcher and disposes it,
 * while ReleaseAll disposes every dispatcher in the set without removing any.
 */
using System.Collections.Generic;

namespace Evtero.ActiveObject
{
    public static class AODispatcherPool
    {
        /// <summary>
        /// Also serves as the lock object for creation and release.
        /// </summary>
        private static HashSet<IActiveObjectDispatcher> dispatcherHolder;

        static AODispatcherPool()
        {
            dispatcherHolder = new HashSet<IActiveObjectDispatcher>();
        }

        public static IActiveObjectDispatcher CreateDispatcher()
        {
            IActiveObjectDispatcher result;
            lock (dispatcherHolder)
            {
                result = new ActiveObjectDispatcher();
                dispatcherHolder.Add(result);
            }
            return result;
        }

        public static void ReleaseDispatcher(IActiveObjectDispatcher dispatcher)
        {
            lock (dispatcherHolder)
            {
                dispatcherHolder.Remove(dispatcher);
                dispatcher.Dispose();
            }
        }

        public static void ReleaseAll()
        {
            foreach (var a in dispatcherHolder)
            {
                a.Dispose();
            }
        }
    }
}
