using System;

namespace Evtero
{
    /// <summary>
    /// Event handlers that hold their target weakly, so subscribing to a long-lived source does
    /// not keep the target alive. Once the target is collected, the next event unsubscribes the
    /// handler through the given unsubscribe callback.
    /// </summary>
    public static class WeakEventHandler
    {
        public static WeakEventHandler<TSource, TTarget> Make<TSource, TTarget>(TSource source, TTarget target,
            Action<TTarget> callback, Action<TSource, Action> unsubscribe) where TTarget : class
        {
            return new WeakEventHandler<TSource, TTarget>(source, target, callback, unsubscribe);
        }

        public static WeakEventHandler<TSource, TTarget, TArg> Make<TSource, TTarget, TArg>(TSource source, TTarget target,
            Action<TTarget, TArg> callback, Action<TSource, Action<TArg>> unsubscribe) where TTarget : class
        {
            return new WeakEventHandler<TSource, TTarget, TArg>(source, target, callback, unsubscribe);
        }
    }

    public class WeakEventHandler<TSource, TTarget> where TTarget : class
    {
        readonly WeakReference<TTarget> target;
        readonly Action<TTarget> callback;
        readonly Action handler;

        public WeakEventHandler(TSource source, TTarget target, Action<TTarget> callback, Action<TSource, Action> unsubscribe)
        {
            this.target = new WeakReference<TTarget>(target);
            this.callback = callback;
            handler = () =>
            {
                TTarget alive;
                if (this.target.TryGetTarget(out alive))
                    this.callback(alive);
                else
                    unsubscribe(source, handler);
            };
        }

        public static implicit operator Action(WeakEventHandler<TSource, TTarget> weakHandler)
        {
            return weakHandler == null ? null : weakHandler.handler;
        }
    }

    public class WeakEventHandler<TSource, TTarget, TArg> where TTarget : class
    {
        readonly WeakReference<TTarget> target;
        readonly Action<TTarget, TArg> callback;
        readonly Action<TArg> handler;

        public WeakEventHandler(TSource source, TTarget target, Action<TTarget, TArg> callback, Action<TSource, Action<TArg>> unsubscribe)
        {
            this.target = new WeakReference<TTarget>(target);
            this.callback = callback;
            handler = arg =>
            {
                TTarget alive;
                if (this.target.TryGetTarget(out alive))
                    this.callback(alive, arg);
                else
                    unsubscribe(source, handler);
            };
        }

        /// <summary>
        /// Takes an instance method of the target, kept without its target so that the handler
        /// does not hold the target alive.
        /// </summary>
        public WeakEventHandler(TSource source, TTarget target, Action<TArg> method, Action<TSource, Action<TArg>> unsubscribe)
            : this(source, target, (Action<TTarget, TArg>)Delegate.CreateDelegate(typeof(Action<TTarget, TArg>), null, method.Method), unsubscribe)
        {
        }

        public static implicit operator Action<TArg>(WeakEventHandler<TSource, TTarget, TArg> weakHandler)
        {
            return weakHandler == null ? null : weakHandler.handler;
        }
    }
}
