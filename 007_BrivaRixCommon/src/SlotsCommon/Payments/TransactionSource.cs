namespace Slots.Common.Payments
{
    /// <summary>
    /// The place in the game a purchase was started from, sent to the server with it.
    /// </summary>
    public enum TransactionSource
    {
        FromBuyCoinsGame,
        LobbyTopPanel,
        TopPanel,
        Store,
        Promo,
        OutOfCoinsPopup,
        AllCoins,
        DoubleXp,
        BuyMachine,
        PayToReplayProductBuy,
        BuySB,
        SUPER_BONUS_RESPIN,
        SUPER_BONUS_RESPIN_ARE_YOU_SURE
    }
}
