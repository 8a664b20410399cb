using System.Collections.Generic;

namespace Evtero
{
    /// <summary>
    /// A set that keeps its items in the order they were added and hands them out as an array.
    /// </summary>
    public class SetArray<T>
    {
        readonly HashSet<T> set = new HashSet<T>();
        readonly List<T> items = new List<T>();
        T[] array;

        /// <summary>
        /// Adds the item unless the set holds an equal one; returns whether it was added.
        /// </summary>
        public bool Add(T item)
        {
            if (!set.Add(item))
                return false;
            items.Add(item);
            array = null;
            return true;
        }

        /// <summary>
        /// The items in the order they were added, exactly as many as the set holds.
        /// </summary>
        public T[] Array
        {
            get { return array ?? (array = items.ToArray()); }
        }
    }
}
