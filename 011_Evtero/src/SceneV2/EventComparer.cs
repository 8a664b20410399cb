/*
 * Equality comparer for event keys made of a name and a type: two keys match only when both the
 * name string and the Type are equal.
 */
using System;
using System.Collections.Generic;

namespace Evtero.SceneV2
{
    public struct EventKey
    {
        public string Name;
        public Type Type;
        public EventKey(string name, Type type)
        {
            Name = name;
            Type = type;
        }
    }

    public class EventComparer : IEqualityComparer<EventKey>
    {
        public bool Equals(EventKey x, EventKey y)
        {
            return x.Name == y.Name && x.Type == y.Type;
        }

        public int GetHashCode(EventKey obj)
        {
            // XOR of the two hashes keeps equal keys on equal hashes, as a dictionary using this
            // comparer requires.
            return obj.Name.GetHashCode() ^ obj.Type.GetHashCode();
        }
    }
}
