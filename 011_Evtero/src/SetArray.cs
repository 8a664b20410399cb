using System.Collections.Generic;

namespace Evtero
{
    /// <summary>
    /// A set that keeps its items in the order they were first added and hands them out as an
    /// array; adding an item it already holds changes nothing.
    /// </summary>
    public class SetArray<T>
    {
        readonly HashSet<T> set = new HashSet<T>();
        readonly List<T> items = new List<T>();
        T[] array;

        /// <summary>
        /// Returns false when the item was already there.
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
        /// The items, exactly as many as the set holds; the same array until the next Add.
        /// </summary>
        public T[] Array
        {
            get
            {
                if (array == null)
                    array = items.ToArray();
                return array;
            }
        }
    }
}
