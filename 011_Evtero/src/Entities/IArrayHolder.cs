namespace Evtero.Entities
{
    /// <summary>
    /// Hands out its items as an array. The array is a snapshot: a change to the holder makes a
    /// new one, so an array taken before can be walked while the holder changes.
    /// </summary>
    public interface IArrayHolder<T>
    {
        T[] Array { get; }
    }
}
