// Stand-in for the Funq IoC container (not served): registrations by type, reuse scopes, child containers.
using System;
using System.Collections.Generic;

namespace Funq
{
    /// <summary>
    /// Holds one registration per service type. A child container looks up what it lacks in its
    /// parent, and the parent resolves it there, so a shared service stays one object.
    /// </summary>
    public class Container : IDisposable
    {
        private readonly Dictionary<Type, IRegistration> _registrations = new Dictionary<Type, IRegistration>();
        private readonly List<IDisposable> _owned = new List<IDisposable>();
        private readonly Container _parent;

        public Container()
        {
            DefaultReuse = ReuseScope.Hierarchy;
        }

        private Container(Container parent)
        {
            _parent = parent;
            DefaultReuse = parent.DefaultReuse;
        }

        public ReuseScope DefaultReuse { get; set; }

        public Registration<T> Register<T>(Func<Container, T> factory)
        {
            var registration = new Registration<T>(this, factory) { Reuse = DefaultReuse };
            _registrations[typeof(T)] = registration;
            return registration;
        }

        /// <summary>
        /// An instance handed in stays its owner's: the container never disposes it.
        /// </summary>
        public Registration<T> Register<T>(T instance)
        {
            var registration = new Registration<T>(this, c => instance) { Reuse = ReuseScope.Container };
            registration.OwnedBy(Owner.External);
            _registrations[typeof(T)] = registration;
            return registration;
        }

        public T Resolve<T>()
        {
            for (var container = this; container != null; container = container._parent)
            {
                IRegistration registration;
                if (container._registrations.TryGetValue(typeof(T), out registration))
                {
                    return ((Registration<T>)registration).GetInstance();
                }
            }
            throw new InvalidOperationException("Required dependency of type " + typeof(T).FullName + " could not be resolved.");
        }

        public Container CreateChildContainer()
        {
            return new Container(this);
        }

        internal void Own(object instance)
        {
            var disposable = instance as IDisposable;
            lock (_owned)
            {
                // an object a second registration forwards to is disposed once
                if (disposable != null && !_owned.Contains(disposable))
                    _owned.Add(disposable);
            }
        }

        /// <summary>
        /// Disposes the objects this container made and owns, last made first.
        /// </summary>
        public void Dispose()
        {
            for (int i = _owned.Count - 1; i >= 0; i--)
                _owned[i].Dispose();
            _owned.Clear();
        }
    }
}
