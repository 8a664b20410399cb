using System;

namespace Evtero.Entities
{
    /// <summary>
    /// A bag of components, one value for each component index of its engine. Once registered,
    /// the entity is in the entities of every filter whose components it has.
    /// </summary>
    public class Entity
    {
        private readonly Engine _engine;
        private readonly object[] _values;
        private readonly bool[] _has;
        private bool _registered;

        public Entity(Engine engine)
        {
            _engine = engine;
            _values = new object[engine.Capacity];
            _has = new bool[engine.Capacity];
        }

        /// <summary>
        /// The value of the component, or default(T) when the entity does not have it.
        /// </summary>
        public T Get<T>(int index)
        {
            object value = _values[index];
            return value == null ? default(T) : (T)value;
        }

        /// <summary>
        /// Gives the component the value; an entity that does not have the component gains it.
        /// </summary>
        public void Set<T>(int index, T value)
        {
            _values[index] = value;
            if (!_has[index])
            {
                _has[index] = true;
                if (_registered)
                    _engine.ComponentsChanged(this);
            }
        }

        public void AddComponent<T>(FastString name, T value)
        {
            Set(_engine.GetComponentIndex(name), value);
        }

        /// <summary>
        /// Takes the component away; nothing happens when the entity does not have it.
        /// </summary>
        public void RemoveComponent(FastString name)
        {
            int index = _engine.GetComponentIndex(name);
            if (!_has[index])
                return;
            _has[index] = false;
            _values[index] = null;
            if (_registered)
                _engine.ComponentsChanged(this);
        }

        /// <summary>
        /// Adds the entity to its engine, and so to the filters it matches.
        /// </summary>
        public void Register()
        {
            if (_registered)
                throw new InvalidOperationException("the entity is registered already");
            _registered = true;
            _engine.Add(this);
        }

        internal bool Has(int index)
        {
            return _has[index];
        }
    }
}
