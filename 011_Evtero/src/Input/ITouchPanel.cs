namespace Evtero.Input
{
    /// <summary>
    /// The touch screen. It tells its listeners of each touch on the game thread.
    /// </summary>
    public interface ITouchPanel
    {
        void AddListener(ITouchListener listener);

        void RemoveListener(ITouchListener listener);
    }
}
