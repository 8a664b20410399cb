namespace Evtero
{
    /// <summary>The one value of a task that has no result.</summary>
    public struct Unit
    {
        public static readonly Unit Nothing = default(Unit);
    }
}
