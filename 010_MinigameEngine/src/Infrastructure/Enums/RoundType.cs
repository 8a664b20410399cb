/*
 * Says whether a round appears as a full Scene or as a Popup.
 */
namespace MinigameEngine.Infrastructure.Enums
{
    public enum RoundType
    {
        Scene,
        Popup,
    }
}
