namespace Plugin.Common.Slot.Events.AutoSpinEvents
{
    /// <summary>
    /// The slot began spinning by itself (auto spins).
    /// </summary>
    public class Start
    {
    }
}
