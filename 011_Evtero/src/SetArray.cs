using System.Collections.Generic;
using Evtero.Entities;

namespace Evtero
{
    /// <summary>
    /// A set that keeps its items in the order they were added and hands them out as an array.
    /// </summary>
    public class SetArray<T> : IArrayHolder<T>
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
        /// Takes the item out; returns whether the set held it.
        /// </summary>
        public bool Remove(T item)
        {
            if (!set.Remove(item))
                return false;
            items.Remove(item);
            array = null;
            return true;
        }

        public void Clear()
        {
            set.Clear();
            items.Clear();
            array = null;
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
