namespace Slots.Common.Authentication.Flow
{
    /// <summary>
    /// Where a login attempt ended; Coins is the reward a social login earns, shown on the way.
    /// </summary>
    public abstract class LoginFlowResult
    {
        public long Coins { get; set; }
    }
}
