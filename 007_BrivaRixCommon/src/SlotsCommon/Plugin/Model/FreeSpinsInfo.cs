namespace Slots.Common.Plugin.Model
{
    /// <summary>
    /// A spin's free spins: whether the spin began their series, whether they are a gift's, and how
    /// many are left.
    /// </summary>
    public class FreeSpinsInfo
    {
        public bool isBegin { get; set; }
        public bool isGift { get; set; }
        public int count { get; set; }
    }
}
