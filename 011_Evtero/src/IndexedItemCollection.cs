namespace Evtero
{
    /// <summary>
    /// A fixed number of slots, each holding one item or null, such as the texture units of a
    /// device. The owner reads the slots when it needs them.
    /// </summary>
    public class IndexedItemCollection<T> where T : class
    {
        readonly T[] items;

        public IndexedItemCollection(int count)
        {
            items = new T[count];
        }

        public T this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }
    }
}
