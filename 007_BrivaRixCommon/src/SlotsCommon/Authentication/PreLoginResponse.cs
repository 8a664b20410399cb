namespace Slots.Common.Authentication
{
    /// <summary>
    /// What the server tells a device before it logs in: the coins a social login earns, whether
    /// its guest is a returning player, and whether this client version must be updated.
    /// </summary>
    public class PreLoginResponse
    {
        public long facebookRewardCoins { get; set; }
        public bool returningUser { get; set; }
        public bool updateRequired { get; set; }
    }
}
