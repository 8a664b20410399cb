namespace Plugin.Common.Slot
{
    /// <summary>
    /// How the slot spins now: by the player's taps, by itself (auto spins), in free spins, or in
    /// gift spins given inside a free game.
    /// </summary>
    public enum SpinsState
    {
        SimpleSpins,
        AutoSpins,
        FreeSpins,
        GiftInFreeGame
    }
}
