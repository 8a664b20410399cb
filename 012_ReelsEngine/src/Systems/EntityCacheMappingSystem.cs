/*
 * Copies entity-cache entries from one (reel, line) slot into other slots. Map registers which
 * slots should receive a given slot's entry. Update looks for entities tagged Cached whose
 * component holds a (reel, line) tuple. For each one it copies that slot's cache entry into every
 * registered receiving slot, then drops the mapping. The Cached tag is always removed, so a
 * mapping must already exist when the tagged entity is processed, or nothing is copied.
 */
using System;
using System.Collections.Generic;
using Evtero;
using Evtero.Entities;
using ReelsEngine.Components;
using Evtero.Actions;

namespace ReelsEngine.Systems {
    public class EntityCacheMappingSystem : AbstractSystem {
        /// <summary>
        /// The key is the source slot and the value is the set of slots that receive its entry.
        /// Tuple equality is by value, so mapping the same pair twice adds only one entry.
        /// </summary>
        private readonly IDictionary<Tuple<int, int>, ISet<Tuple<int, int>>> _references;
        private readonly IEntityCache _entityCache;

        private readonly Index _cachedIndex;
        private readonly IArrayHolder<Entity> _cachedHolder;

        public EntityCacheMappingSystem(Engine engine, IEntityCache entityCache)
            : base(engine) {
            _references = new Dictionary<Tuple<int, int>, ISet<Tuple<int, int>>>();
            _entityCache = entityCache;

            _cachedIndex = engine.GetComponentIndex(ComponentNames.Cached);
            Filter cachedFilter = engine.GetFilterByIndex(_cachedIndex);
            _cachedHolder = engine.GetEntities(cachedFilter);
        }

        /// <summary>
        /// Example: Map(2,5,0,1) followed by Map(2,5,3,1) leaves key (2,5) holding {(0,1),(3,1)}.
        /// </summary>
        public void Map(int reelIndex, int lineIndex, int referencingReelIndex, int referencingLineIndex) {
            Tuple<int, int> mappedReference = new Tuple<int, int>(reelIndex, lineIndex);
            Tuple<int, int> referencing = new Tuple<int, int>(referencingReelIndex, referencingLineIndex);
            ISet<Tuple<int, int>> references;
            if (!_references.TryGetValue(mappedReference, out references)) {
                references = new HashSet<Tuple<int, int>>();
                _references[mappedReference] = references;
            }
            references.Add(referencing);
        }

        public override void Update(GameTime time) {
            Entity[] entities = _cachedHolder.Array;
            foreach (Entity entity in entities) {
                Tuple<int, int> reference = entity.Get<Tuple<int, int>>(_cachedIndex);
                // The tag is removed whether or not a mapping exists, so each Cached tag is
                // handled in one update.
                entity.RemoveComponent(ComponentNames.Cached);
                ISet<Tuple<int, int>> referencing;
                _references.TryGetValue(reference, out referencing);
                if (referencing != null) {
                    foreach (Tuple<int, int> point in referencing) {
                        _entityCache[point.Item1, point.Item2] = _entityCache[reference.Item1, reference.Item2];
                    }
                    // The mapping is one-shot, and a later Cached entity for the same slot copies
                    // nothing unless Map is called again.
                    _references.Remove(reference);
                }
            }
        }
    }
}
