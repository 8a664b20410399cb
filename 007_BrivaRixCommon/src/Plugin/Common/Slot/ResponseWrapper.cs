namespace Plugin.Common.Slot
{
    /// <summary>
    /// What the slot keeps of the spins the server sent: how it spins now and how many free spins
    /// the last gift started.
    /// </summary>
    public class ResponseWrapper
    {
        public SpinsState CurrentSpinsState { get; set; }

        public long CountFreeSpinsStarted { get; set; }
    }
}
