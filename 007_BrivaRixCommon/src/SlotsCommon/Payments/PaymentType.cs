namespace Slots.Common.Payments
{
    /// <summary>
    /// How a purchase is paid, as the buying stage names it to the server.
    /// </summary>
    public enum PaymentType
    {
        Regular,
        RealMoney,
        IAP,
        InAppProduct,
        PaymentSys,
        Bonus
    }
}
