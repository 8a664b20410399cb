// Stand-in for the Funq IoC container (not served): one service's factory, reuse scope and owner.
using System;

namespace Funq
{
    public class Registration<T> : IRegistration
    {
        private readonly Container _container;
        private readonly Func<Container, T> _factory;
        private bool _created;
        private T _instance;

        internal Registration(Container container, Func<Container, T> factory)
        {
            _container = container;
            _factory = factory;
            Owner = Owner.Container;
        }

        public ReuseScope Reuse { get; internal set; }
        public Owner Owner { get; private set; }

        public Registration<T> ReusedWithin(ReuseScope scope)
        {
            Reuse = scope;
            return this;
        }

        public Registration<T> OwnedBy(Owner owner)
        {
            Owner = owner;
            return this;
        }

        /// <summary>
        /// None makes a new object on each call; Container and Hierarchy keep the first one made,
        /// which the container holding the registration makes and the children that fall back to
        /// it share.
        /// </summary>
        internal T GetInstance()
        {
            lock (this)
            {
                if (Reuse != ReuseScope.None && _created)
                    return _instance;

                T instance = _factory(_container);
                if (Owner == Owner.Container)
                    _container.Own(instance);
                if (Reuse != ReuseScope.None)
                {
                    _instance = instance;
                    _created = true;
                }
                return instance;
            }
        }
    }
}
