namespace Slots.Common.Events
{
    /// <summary>
    /// Asks the stage on screen to collect the pending MGAP bonus of the given machine.
    /// </summary>
    public class CollectMGAPEvent
    {
        public int GameSubTypeId { get; set; }
    }
}
