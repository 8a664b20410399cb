namespace Slots.Common.Plugin.Model
{
    /// <summary>
    /// What the server says about asking the player for a rating after a spin.
    /// </summary>
    public enum RateStatus
    {
        None,
        Available,
        Request,
        SpecialWinRateUs
    }
}
