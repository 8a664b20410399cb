namespace Slots.Common.Lobby.Model.Games
{
    /// <summary>
    /// The lobby room a machine stands in: the ordinary slots room or the golden room.
    /// </summary>
    public enum RoomType
    {
        Default = 0,
        SLOT = Default,
        Gold = 1,
        Golden = Gold
    }
}
