namespace Plugin.Common.Slot.Events
{
    /// <summary>
    /// The kind of a spin's outstanding win: big (crit) and mega (maw) by the bet's multiple,
    /// five-of-a-kind by a line of five.
    /// </summary>
    public enum ExtraWinType
    {
        None,
        BigWin,
        MegaWin,
        CritWin,
        MawWin,
        FivekWin
    }
}
