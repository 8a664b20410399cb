namespace Slots.Common.Authentication
{
    /// <summary>
    /// What merging the device's guest progress into the social account would bring, and how many
    /// merges the account has left.
    /// </summary>
    public class MergeInfo
    {
        public bool mergeAvailable { get; set; }
        public bool mergeLimitReached { get; set; }
        public double experience { get; set; }
        public int availableMerges { get; set; }
        public bool displayAvailableMerges { get; set; }
    }
}
