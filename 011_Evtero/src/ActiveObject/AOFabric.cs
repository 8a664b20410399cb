/*
 * Two strategies for obtaining a dispatcher: one takes a fresh dispatcher from the pool for each
 * request and hands it back on release, the other shares one dispatcher per generic type argument.
 */
namespace Evtero.ActiveObject
{
    public class AONewDispatcherCreator : IAODispatcherCreator
    {
        public IActiveObjectDispatcher CreateAODispatcher()
        {
            return AODispatcherPool.CreateDispatcher();
        }

        public void ReleaseAODispatcher(IActiveObjectDispatcher dispatcher)
        {
            AODispatcherPool.ReleaseDispatcher(dispatcher);
        }
    };

    public class AOOnePerTypeDispatcherCreator<T> : IAODispatcherCreator
    {
        /// <summary>
        /// Static per closed generic type and created once in the static constructor; release does
        /// nothing because other users share it. AOStaticDispatcherCreator fixes T to object.
        /// </summary>
        protected static readonly IActiveObjectDispatcher dispatcher;

        static AOOnePerTypeDispatcherCreator()
        {
            dispatcher = AODispatcherPool.CreateDispatcher();
        }

        public IActiveObjectDispatcher CreateAODispatcher()
        {
            return dispatcher;
        }

        public void ReleaseAODispatcher(IActiveObjectDispatcher dispatcher)
        {
        }
    };

    public class AOStaticDispatcherCreator : AOOnePerTypeDispatcherCreator<object>
    { };
}
