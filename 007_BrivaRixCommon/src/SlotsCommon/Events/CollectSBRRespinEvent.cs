namespace Slots.Common.Events
{
    /// <summary>
    /// Asks the stage on screen to collect the pending super bonus re-spin of the given machine.
    /// </summary>
    public class CollectSBRRespinEvent
    {
        public int GameSubTypeId { get; set; }
    }
}
