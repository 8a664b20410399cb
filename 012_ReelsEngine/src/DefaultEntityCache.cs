/*
 * Keeps one dictionary per reel, keyed by line index, with the reel count fixed at construction.
 * Reading a line that was never set throws KeyNotFoundException. The per-reel indexer returns a
 * new array of that reel's entities.
 */
using System.Collections.Generic;

using Evtero.Entities;

namespace ReelsEngine
{
    using System.Linq;

    public class DefaultEntityCache : IEntityCache
    {
        private readonly IDictionary<int, Entity>[] _cache;

        public DefaultEntityCache(int reelCount)
        {
            _cache = new IDictionary<int, Entity>[reelCount];
            for (int i = 0; i < reelCount; i++) {
                _cache[i] = new Dictionary<int, Entity>();
            }
        }

        public Entity this[int reelIndex, int lineIndex]
        {
            get { return _cache[reelIndex][lineIndex]; }
            set { _cache[reelIndex][lineIndex] = value; }
        }

        public Entity[] this[int reelIndex]
        {
            // The returned array is a copy, and its order is dictionary order, which is not
            // promised to follow line index.
            get { return _cache[reelIndex].Values.ToArray(); }
        }
    }
}
