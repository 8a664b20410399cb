using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Contests.Response
{
    /// <summary>
    /// Where contests run: the client types that get them, whether stand-alone players do, and from
    /// which level.
    /// </summary>
    public class ContestsSettingsResponse
    {
        public List<int> availableClientTypes { get; set; }
        public bool availableInSa { get; set; }
        public int contestsAvailableFromLevel { get; set; }
    }
}
