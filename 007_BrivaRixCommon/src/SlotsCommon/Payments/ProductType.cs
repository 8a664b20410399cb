namespace Slots.Common.Payments
{
    /// <summary>
    /// What a payment buys; a restored purchase is reported by it.
    /// </summary>
    public enum ProductType
    {
        CoinsPack,
        XPMultiplier,
        PersonalOffer,
        ReplayBonusGame,
        BonusGame,
        SBRRespin
    }
}
