namespace Plugin.Common.Slot
{
    /// <summary>
    /// A machine's re-spins (its config's "reSpins"): how many a series of them holds. (The server
    /// reads what wins them.)
    /// </summary>
    public class SlotReSpinsConfig
    {
        public int spins { get; set; }
    }
}
