/*
 * Lists where the lobby scrolls to: the previous place or contests.
 */
namespace BrivaRix.Common.Stages.Lobby
{
    public enum LobbyScrollLocation
    {
        Previous,
        Contests
    }
}
