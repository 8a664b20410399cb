namespace Evtero.Entities
{
    /// <summary>
    /// A set of components; the entities that have all of them match it. The engine keeps the
    /// matching entities up to date as components come and go.
    /// </summary>
    public class Filter
    {
        private readonly int[] _indices;
        private readonly SetArray<Entity> _entities = new SetArray<Entity>();

        internal Filter(int[] indices)
        {
            _indices = indices;
        }

        internal SetArray<Entity> Entities
        {
            get { return _entities; }
        }

        internal bool Matches(Entity entity)
        {
            foreach (int index in _indices)
                if (!entity.Has(index))
                    return false;
            return true;
        }

        /// <summary>
        /// Adds the entity when it has the components, takes it out when it no longer has them.
        /// </summary>
        internal void Update(Entity entity)
        {
            if (Matches(entity))
                _entities.Add(entity);
            else
                _entities.Remove(entity);
        }
    }
}
