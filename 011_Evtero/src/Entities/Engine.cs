using System;
using System.Collections.Generic;
using System.Linq;

namespace Evtero.Entities
{
    /// <summary>
    /// The entity store: it numbers the component names, keeps for each filter the registered
    /// entities that match it, and updates the registered systems in UpdateOrder, those of one
    /// order in the order they were registered.
    /// </summary>
    public class Engine
    {
        private readonly int _capacity;
        private readonly Dictionary<FastString, int> _componentIndices = new Dictionary<FastString, int>();
        private readonly Dictionary<string, Filter> _filters = new Dictionary<string, Filter>();
        private readonly List<Entity> _entities = new List<Entity>();
        private readonly List<AbstractSystem> _systems = new List<AbstractSystem>();
        private AbstractSystem[] _updateOrder = new AbstractSystem[0];
        private bool _systemsChanged;

        /// <param name="capacity">How many different components the entities may have.</param>
        public Engine(Game game, int capacity)
        {
            Game = game;
            _capacity = capacity;
        }

        public Game Game { get; private set; }

        internal int Capacity
        {
            get { return _capacity; }
        }

        /// <summary>
        /// The index of the named component; a name not seen before gets the next free index.
        /// </summary>
        public int GetComponentIndex(FastString name)
        {
            int index;
            if (!_componentIndices.TryGetValue(name, out index))
            {
                if (_componentIndices.Count == _capacity)
                    throw new InvalidOperationException("the engine has room for " + _capacity + " components, not for " + name);
                index = _componentIndices.Count;
                _componentIndices.Add(name, index);
            }
            return index;
        }

        /// <summary>
        /// The filter of these components; the same components in any order give the same filter.
        /// </summary>
        public Filter GetFilterByIndex(params int[] indices)
        {
            int[] sorted = indices.Distinct().OrderBy(i => i).ToArray();
            string key = string.Join(",", sorted);
            Filter filter;
            if (!_filters.TryGetValue(key, out filter))
            {
                filter = new Filter(sorted);
                foreach (Entity entity in _entities)
                    filter.Update(entity);
                _filters.Add(key, filter);
            }
            return filter;
        }

        /// <summary>
        /// The registered entities that match the filter, kept up to date.
        /// </summary>
        public IArrayHolder<Entity> GetEntities(Filter filter)
        {
            return filter.Entities;
        }

        public void Update(GameTime time)
        {
            if (_systemsChanged)
            {
                // OrderBy keeps the registration order among systems of one UpdateOrder.
                _updateOrder = _systems.OrderBy(s => s.UpdateOrder).ToArray();
                _systemsChanged = false;
            }
            foreach (AbstractSystem system in _updateOrder)
                system.Update(time);
        }

        internal void Add(Entity entity)
        {
            _entities.Add(entity);
            ComponentsChanged(entity);
        }

        internal void Add(AbstractSystem system)
        {
            _systems.Add(system);
            _systemsChanged = true;
        }

        internal void ComponentsChanged(Entity entity)
        {
            foreach (Filter filter in _filters.Values)
                filter.Update(entity);
        }

        internal void SystemsChanged()
        {
            _systemsChanged = true;
        }
    }
}
