/*
 * Lists the relogin destinations. Lobby is 0, so it is the default.
 */
namespace BrivaRix.Common.Stages.Lobby
{
    public enum ReloginTarget
    {
        Lobby,
        Slot,
    }
}
