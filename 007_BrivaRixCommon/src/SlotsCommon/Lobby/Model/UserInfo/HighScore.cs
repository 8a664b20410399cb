namespace Slots.Common.Lobby.Model.UserInfo
{
    /// <summary>
    /// A social player's standing: network id, name and level.
    /// </summary>
    public class HighScore
    {
        public string userSnId { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public int level { get; set; }
    }
}
