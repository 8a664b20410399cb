namespace Slots.Common.Lobby.Model.Games
{
    /// <summary>
    /// One machine: its id, the level that unlocks it, its room and flags, and its place in the lobby.
    /// </summary>
    public class GameSubType
    {
        public int gameSubTypeId { get; set; }
        public int levelTypeId { get; set; }
        public RoomType roomType { get; set; }
        public int index { get; set; }
        public bool newGame { get; set; }
        public bool featureGame { get; set; }
        public bool upcomming { get; set; }
        public bool maintenanceMode { get; set; }
        public bool readyForUnlockByMoney { get; set; }
        public bool IsFreeSpinEnabled { get; set; }

        /// <summary>
        /// True when both describe the same machine with the same values, or both are null.
        /// </summary>
        public static bool Equals(GameSubType a, GameSubType b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null) return false;
            return a.gameSubTypeId == b.gameSubTypeId && a.levelTypeId == b.levelTypeId && a.roomType == b.roomType &&
                   a.index == b.index && a.newGame == b.newGame && a.featureGame == b.featureGame &&
                   a.upcomming == b.upcomming && a.maintenanceMode == b.maintenanceMode &&
                   a.readyForUnlockByMoney == b.readyForUnlockByMoney && a.IsFreeSpinEnabled == b.IsFreeSpinEnabled;
        }
    }
}
