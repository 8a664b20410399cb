namespace Slots.Common.Lobby.Model.Gifts
{
    /// <summary>
    /// Gift kinds; the names the screens use for one kind share its value.
    /// </summary>
    public enum CouponType
    {
        Coins = 1,
        Coin = Coins,
        Chips = Coins,
        FreeSpins = 2,
        FreeSpin = FreeSpins,
        Energy = FreeSpins,
        FriendFreeSpins = 3,
        _10FreeSpins = 4,
        ManySpins = 5,
        NakedBar = 6,
        Bundle = 7
    }
}
