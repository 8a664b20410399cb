namespace Plugin.Common.Slot.Events.SoundEvents
{
    /// <summary>
    /// The popup that starts the free spins closed; their music may begin.
    /// </summary>
    public class StartFreeSpinsClose
    {
    }
}
