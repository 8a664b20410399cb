namespace Slots.Common.Lobby.Model.Contests.Response
{
    /// <summary>
    /// A player in a contest's standings: rank (0-based), name, network id, built-in avatar, score and
    /// normalized score.
    /// </summary>
    public class UserInfoDto
    {
        public int rank { get; set; }
        public string firstName { get; set; }
        public string userSnId { get; set; }
        public int saImageIndex { get; set; }
        public double value { get; set; }
        public double NormalizedValue { get; set; }
    }
}
